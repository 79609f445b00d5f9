/*
 * Exposes the offset, pixel-size, pulse-guide, readout, sensor, cooling-setpoint, exposure and
 * subframe-start members of the shared device object as internal static members. Each one forwards
 * straight to device with no range checks, caching or locking added here, so values and failures
 * are whatever device yields.
 */
using ASCOM.DeviceInterface;

namespace ASCOM.JustAHub
{
    static partial class CameraHardware
    {
        internal static int OffsetMax { get => device.OffsetMax; }

        internal static int OffsetMin { get => device.OffsetMin; }

        internal static System.Collections.ArrayList Offsets { get => device.Offsets; }

        internal static short PercentCompleted { get => device.PercentCompleted; }

        internal static double PixelSizeX { get => device.PixelSizeX; }

        internal static double PixelSizeY { get => device.PixelSizeY; }

        internal static void PulseGuide(GuideDirections Direction, int Duration)
        {
            device.PulseGuide(Direction, Duration);
        }

        internal static short ReadoutMode { get => device.ReadoutMode; set => device.ReadoutMode = value; }

        internal static System.Collections.ArrayList ReadoutModes { get => device.ReadoutModes; }

        internal static string SensorName { get => device.SensorName; }

        /// <summary>
        /// Unlike the other members, this one converts what device returns by casting it to the
        /// SensorType enum.
        /// </summary>
        internal static SensorType SensorType { get => (SensorType)device.SensorType; }

        internal static double SetCCDTemperature { get => device.SetCCDTemperature; set => device.SetCCDTemperature = value; }

        /// <summary>
        /// Duration and Light reach device unchanged, and StopExposure below forwards the matching
        /// stop call.
        /// </summary>
        internal static void StartExposure(double Duration, bool Light)
        {
            device.StartExposure(Duration, Light);
        }

        internal static int StartX { get => device.StartX; set => device.StartX = value; }

        internal static int StartY { get => device.StartY; set => device.StartY = value; }

        internal static void StopExposure()
        {
            device.StopExposure();
        }
    }
}
