/*
 * Exposes the camera's capability flags, cooler state, exposure limits, readout mode and gain as
 * static properties that each forward straight to the shared device object. Nothing is cached or
 * checked here, so every read or write reaches the device at that moment and any exception it
 * raises passes to the caller unchanged.
 */
using ASCOM.DeviceInterface;
using Microsoft.CSharp.RuntimeBinder;
using ASCOM;
using ASCOM.Utilities;


namespace ASCOM.JustAHub
{
    internal static partial class CameraHardware
    {
        /// <summary>
        /// Like every member here, this reads device on each access; if device is null, it throws
        /// NullReferenceException.
        /// </summary>
        internal static bool CanAbortExposure
        {
            get { return device.CanAbortExposure; }
        }

        internal static bool CanAsymmetricBin
        {
            get { return device.CanAsymmetricBin; }
        }

        internal static bool CanFastReadout
        {
            get { return device.CanFastReadout; }
        }

        internal static bool CanGetCoolerPower
        {
            get { return device.CanGetCoolerPower; }
        }

        internal static bool CanPulseGuide
        {
            get { return device.CanPulseGuide; }
        }

        internal static bool CanSetCCDTemperature
        {
            get { return device.CanSetCCDTemperature; }
        }

        internal static bool CanStopExposure
        {
            get { return device.CanStopExposure; }
        }

        internal static bool CoolerOn
        {
            get { return device.CoolerOn; }
            // The value is handed to the device as given, with no capability or range check, so
            // any refusal comes from the device.
            set { device.CoolerOn = value; }
        }

        internal static double CoolerPower
        {
            get { return device.CoolerPower; }
        }

        internal static double ElectronsPerADU
        {
            get { return device.ElectronsPerADU; }
        }

        internal static double ExposureMax
        {
            get { return device.ExposureMax; }
        }

        internal static double ExposureMin
        {
            get { return device.ExposureMin; }
        }

        internal static double ExposureResolution
        {
            get { return device.ExposureResolution; }
        }

        internal static bool FastReadout
        {
            get { return device.FastReadout; }
            set { device.FastReadout = value; }
        }

        internal static double FullWellCapacity
        {
            get { return device.FullWellCapacity; }
        }

        /// <summary>
        /// The short is passed through both ways without conversion or bounds checking.
        /// </summary>
        internal static short Gain
        {
            get { return device.Gain; }
            set { device.Gain = value; }
        }
    }
}
