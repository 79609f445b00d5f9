// Stand-in for the ASCOM Platform's ASCOM.DeviceInterface: only the types that the hub uses.
using System.Collections;

namespace ASCOM.DeviceInterface
{
    public enum GuideDirections { guideNorth = 0, guideSouth = 1, guideEast = 2, guideWest = 3 }

    public enum SensorType { Monochrome = 0, Color = 1, RGGB = 2, CMYG = 3, CMYG2 = 4, LRGB = 5 }

    public enum CameraStates { cameraIdle = 0, cameraWaiting = 1, cameraExposing = 2, cameraReading = 3, cameraDownload = 4, cameraError = 5 }

    public enum EquatorialCoordinateType { equOther = 0, equTopocentric = 1, equJ2000 = 2, equJ2050 = 3, equB1950 = 4 }

    public enum PierSide { pierUnknown = -1, pierEast = 0, pierWest = 1 }

    public enum DriveRates { driveSidereal = 0, driveLunar = 1, driveSolar = 2, driveKing = 3 }

    /// <summary>
    /// The drive rates that a mount offers.
    /// </summary>
    public interface ITrackingRates : IEnumerable
    {
        int Count { get; }
    }
}
