/*
 * Gives COM clients the hub's camera as a pass-through with no state of its own. Every property
 * and method reads, writes or calls the same-named static member of CameraHardware, so all
 * instances act on one shared camera, including its connection, settings and current exposure.
 * Each construction calls CameraHardware.InitialiseHardware, and the tests expect a later
 * construction to keep the connection and settings already made. Dispose also acts on that shared
 * camera: the tests expect Connected to read false afterwards and the camera to be connectable
 * again.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using ASCOM.DeviceInterface;

namespace ASCOM.JustAHub
{
    /// <summary>
    /// The hub's camera driver, made by a client from its ProgID, ASCOM.JustAHub.Camera. Every
    /// instance forwards to the one CameraHardware, so several programs share one camera.
    /// </summary>
    [ComVisible(true)]
    public class Camera : IDisposable
    {
        /// <summary>
        /// COM needs a public parameterless constructor to create the class from its ProgID.
        /// InitialiseHardware runs on every creation, not only the first.
        /// </summary>
        public Camera() => CameraHardware.InitialiseHardware();
        /// <summary>
        /// Disconnecting through any instance disconnects them all. While disconnected, the tests
        /// expect CommandString to throw NotConnectedException.
        /// </summary>
        public bool Connected { get => CameraHardware.Connected; set => CameraHardware.Connected = value; }
        public string Description => CameraHardware.Description;
        public string DriverInfo => CameraHardware.DriverInfo;
        public string DriverVersion => CameraHardware.DriverVersion;
        public short InterfaceVersion => CameraHardware.InterfaceVersion;
        public string Name => CameraHardware.Name;
        public string CommandString(string command, bool raw) => CameraHardware.CommandString(command, raw);
        /// <summary>
        /// This may be called twice in a row, as C9 does, and Connected can be set true again
        /// afterwards.
        /// </summary>
        public void Dispose() => CameraHardware.Dispose();
        /// <summary>
        /// Binning and subframe form one shared set, so a change made through one instance shapes
        /// the next exposure started through any other. C4 expects the image to be NumX by NumY.
        /// </summary>
        public short BinX { get => CameraHardware.BinX; set => CameraHardware.BinX = value; }
        public short BinY { get => CameraHardware.BinY; set => CameraHardware.BinY = value; }
        public int NumX { get => CameraHardware.NumX; set => CameraHardware.NumX = value; }
        public int NumY { get => CameraHardware.NumY; set => CameraHardware.NumY = value; }
        public int StartX { get => CameraHardware.StartX; set => CameraHardware.StartX = value; }
        public int StartY { get => CameraHardware.StartY; set => CameraHardware.StartY = value; }
        /// <summary>
        /// Returns while the exposure is still running. Callers wait on ImageReady, and CameraState
        /// and PercentCompleted report progress.
        /// </summary>
        public void StartExposure(double Duration, bool Light) => CameraHardware.StartExposure(Duration, Light);
        public bool ImageReady => CameraHardware.ImageReady;
        public CameraStates CameraState => CameraHardware.CameraState;
        public short PercentCompleted => CameraHardware.PercentCompleted;
        public double LastExposureDuration => CameraHardware.LastExposureDuration;
        public string LastExposureStartTime => CameraHardware.LastExposureStartTime;
        public void StopExposure() => CameraHardware.StopExposure();
        public void AbortExposure() => CameraHardware.AbortExposure();
        /// <summary>
        /// Typed object so the array crosses COM as a variant; callers cast it to int[,]. C4
        /// expects ImageArrayVariant to hold the same values, boxed.
        /// </summary>
        public object ImageArray => CameraHardware.ImageArray;
        public object ImageArrayVariant => CameraHardware.ImageArrayVariant;
        public bool CoolerOn { get => CameraHardware.CoolerOn; set => CameraHardware.CoolerOn = value; }
        public double SetCCDTemperature { get => CameraHardware.SetCCDTemperature; set => CameraHardware.SetCCDTemperature = value; }
        /// <summary>
        /// C5 expects this to equal SetCCDTemperature while CoolerOn is true. Once the cooler is
        /// off, it should equal HeatSinkTemperature, with CoolerPower at 0.
        /// </summary>
        public double CCDTemperature => CameraHardware.CCDTemperature;
        public double HeatSinkTemperature => CameraHardware.HeatSinkTemperature;
        public double CoolerPower => CameraHardware.CoolerPower;
        public short Gain { get => CameraHardware.Gain; set => CameraHardware.Gain = value; }
        public short GainMin => CameraHardware.GainMin;
        public short GainMax => CameraHardware.GainMax;
        /// <summary>
        /// Gain, Offset and ReadoutMode are indexes into these ArrayLists of names, so C6 expects
        /// GainMax and OffsetMax to be Count - 1.
        /// </summary>
        public ArrayList Gains => CameraHardware.Gains;
        public int Offset { get => CameraHardware.Offset; set => CameraHardware.Offset = value; }
        public int OffsetMin => CameraHardware.OffsetMin;
        public int OffsetMax => CameraHardware.OffsetMax;
        public ArrayList Offsets => CameraHardware.Offsets;
        public short ReadoutMode { get => CameraHardware.ReadoutMode; set => CameraHardware.ReadoutMode = value; }
        public ArrayList ReadoutModes => CameraHardware.ReadoutModes;
        public bool FastReadout { get => CameraHardware.FastReadout; set => CameraHardware.FastReadout = value; }
        public int CameraXSize => CameraHardware.CameraXSize;
        public int CameraYSize => CameraHardware.CameraYSize;
        public double PixelSizeX => CameraHardware.PixelSizeX;
        public double PixelSizeY => CameraHardware.PixelSizeY;
        public short MaxBinX => CameraHardware.MaxBinX;
        public short MaxBinY => CameraHardware.MaxBinY;
        public string SensorName => CameraHardware.SensorName;
        public SensorType SensorType => CameraHardware.SensorType;
        public short BayerOffsetX => CameraHardware.BayerOffsetX;
        public short BayerOffsetY => CameraHardware.BayerOffsetY;
        public double ElectronsPerADU => CameraHardware.ElectronsPerADU;
        public double FullWellCapacity => CameraHardware.FullWellCapacity;
        public int MaxADU => CameraHardware.MaxADU;
        public bool HasShutter => CameraHardware.HasShutter;
        public double ExposureMin => CameraHardware.ExposureMin;
        public double ExposureMax => CameraHardware.ExposureMax;
        public double ExposureResolution => CameraHardware.ExposureResolution;
        public bool CanAbortExposure => CameraHardware.CanAbortExposure;
        public bool CanAsymmetricBin => CameraHardware.CanAsymmetricBin;
        public bool CanFastReadout => CameraHardware.CanFastReadout;
        public bool CanGetCoolerPower => CameraHardware.CanGetCoolerPower;
        public bool CanPulseGuide => CameraHardware.CanPulseGuide;
        public bool CanSetCCDTemperature => CameraHardware.CanSetCCDTemperature;
        public bool CanStopExposure => CameraHardware.CanStopExposure;
        /// <summary>
        /// C8 expects IsPulseGuiding to be true right after a 200 ms pulse and false within five
        /// seconds.
        /// </summary>
        public void PulseGuide(GuideDirections Direction, int Duration) => CameraHardware.PulseGuide(Direction, Duration);
        public bool IsPulseGuiding => CameraHardware.IsPulseGuiding;
    }
}
