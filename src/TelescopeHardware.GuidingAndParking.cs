/*
 * Exposes mount properties and commands (alt-az capability flags, refraction, guide rates, pier
 * side, tracking rate, abort, home, park and pulse guiding) as static members that pass straight
 * through to the class's shared device object, with no checks, caching or locking of their own.
 */
using ASCOM.Utilities;

namespace ASCOM.JustAHub
{
    static partial class TelescopeHardware
    {
        public static bool CanSlewAltAzAsync => device.CanSlewAltAzAsync;
        public static bool CanSyncAltAz => device.CanSyncAltAz;
        /// <summary>
        /// Reads and writes both go to the device on every access, since this class keeps no copy.
        /// </summary>
        public static bool DoesRefraction { get => device.DoesRefraction; set => device.DoesRefraction = value; }
        public static DeviceInterface.EquatorialCoordinateType EquatorialSystem => device.EquatorialSystem;
        public static double GuideRateDeclination { get => device.GuideRateDeclination; set => device.GuideRateDeclination = value; }
        public static double GuideRateRightAscension { get => device.GuideRateRightAscension; set => device.GuideRateRightAscension = value; }
        public static bool IsPulseGuiding => device.IsPulseGuiding;
        public static DeviceInterface.PierSide SideOfPier { get => device.SideOfPier; set => device.SideOfPier = value; }
        public static DeviceInterface.DriveRates TrackingRate { get => device.TrackingRate; set => device.TrackingRate = value; }
        public static DeviceInterface.ITrackingRates TrackingRates => device.TrackingRates;
        public static void AbortSlew() => device.AbortSlew();
        public static void FindHome() => device.FindHome();
        public static void Park() => device.Park();
        /// <summary>
        /// Direction and Duration go through unchanged; under ASCOM, Duration is in milliseconds.
        /// </summary>
        public static void PulseGuide(DeviceInterface.GuideDirections Direction, int Duration) => device.PulseGuide(Direction, Duration);
        public static void SetPark() => device.SetPark();
    }
}
