/*
 * Exposes camera gain, shutter, temperature, image, binning, subframe and offset values by
 * forwarding each property straight to the shared device object. The two image array getters first
 * call ReleaseArrayMemory and only then fetch from the device. Setters exist only for NumX, NumY
 * and Offset.
 */
using ASCOM.Utilities;
using Microsoft.CSharp.RuntimeBinder;

namespace ASCOM.JustAHub
{
    internal static partial class CameraHardware
    {
        internal static short GainMax
        {
            get { return device.GainMax; }
        }
        
        internal static short GainMin
        {
            get { return device.GainMin; }
        }
        
        internal static System.Collections.ArrayList Gains
        {
            get { return device.Gains; }
        }

        internal static bool HasShutter
        {
            get { return device.HasShutter; }
        }

        internal static double HeatSinkTemperature
        {
            get { return device.HeatSinkTemperature; }
        }

        internal static object ImageArray
        {
            // ReleaseArrayMemory runs ahead of the device call on every read, so it finishes
            // before the new array is fetched and returned.
            get { ReleaseArrayMemory();  return device.ImageArray; }
        }

        internal static object ImageArrayVariant
        {
            get { ReleaseArrayMemory(); return device.ImageArrayVariant; }
        }

        internal static bool ImageReady
        {
            get { return device.ImageReady; }
        }

        internal static bool IsPulseGuiding
        {
            get { return device.IsPulseGuiding; }
        }

        internal static double LastExposureDuration
        {
            get { return device.LastExposureDuration; }
        }

        internal static string LastExposureStartTime
        {
            get { return device.LastExposureStartTime; }
        }

        internal static int MaxADU
        {
            get { return device.MaxADU; }
        }

        internal static short MaxBinX
        {
            get { return device.MaxBinX; }
        }

        internal static short MaxBinY
        {
            get { return device.MaxBinY; }
        }

        internal static int NumX
        {
            get { return device.NumX; }
            // The subframe width goes to the device unchanged; nothing here checks it against the
            // sensor size or binning.
            set { device.NumX = value; }
        }

        internal static int NumY
        {
            get { return device.NumY; }
            set { device.NumY = value; }
        }
        
        internal static int Offset
        {
            get { return device.Offset; }
            // Offset is passed through without clamping, so any range limits are left to the
            // device.
            set { device.Offset = value; }
        }
    }
}
