// Stand-in for a camera and its ASCOM driver, which the hub hosts by the ProgID ASCOM.Simulator.Camera:
// only the members that the hub calls, as plain state kept and computed from what it is told.
using System;
using System.Collections;
using ASCOM.DeviceInterface;

namespace ASCOM.Simulator
{
    public class Camera
    {
        private DateTime start, end, guideEnd;
        private bool light, imageKept;

        /// <summary>
        /// The value is stored but never checked, so every member works while disconnected. The
        /// ASCOM camera simulator, by contrast, throws NotConnectedException from most members
        /// until Connected is true.
        /// </summary>
        public bool Connected { get; set; }
        public string Description => "Stand-in camera for the hub";
        public string DriverInfo => "Camera stand-in";
        public string DriverVersion => "1.0";
        public short InterfaceVersion => 3;
        public string Name => "Stand-in camera";
        public string CommandString(string command, bool raw) => $"{Name} received {(raw ? "raw " : "")}command {command}";

        public int CameraXSize => 1024;
        public int CameraYSize => 768;
        public double PixelSizeX => 5.4;
        public double PixelSizeY => 5.4;
        public short MaxBinX => 4;
        public short MaxBinY => 4;
        public string SensorName => "Stand-in CCD";
        public SensorType SensorType => SensorType.Monochrome;
        public short BayerOffsetX => 0;
        public short BayerOffsetY => 0;
        public double ElectronsPerADU => 1.5;
        public double FullWellCapacity => MaxADU * ElectronsPerADU;
        public int MaxADU => 65535;
        public bool HasShutter => true;
        public double ExposureMin => 0.001;
        public double ExposureMax => 3600;
        public double ExposureResolution => 0.001;
        public bool CanAbortExposure => true;
        public bool CanAsymmetricBin => true;
        public bool CanFastReadout => true;
        public bool CanGetCoolerPower => true;
        public bool CanPulseGuide => true;
        public bool CanSetCCDTemperature => true;
        public bool CanStopExposure => true;

        public short BinX { get; set; } = 1;
        public short BinY { get; set; } = 1;
        public int NumX { get; set; } = 1024;
        public int NumY { get; set; } = 768;
        public int StartX { get; set; }
        public int StartY { get; set; }

        /// <summary>
        /// Duration, binning and subframe are not checked against the sensor. The ASCOM camera
        /// simulator rejects out-of-range values with InvalidValueException.
        /// </summary>
        public void StartExposure(double Duration, bool Light)
        {
            start = DateTime.UtcNow;
            end = start.AddSeconds(Duration);
            light = Light;
            imageKept = true;
        }

        public CameraStates CameraState => DateTime.UtcNow < end ? CameraStates.cameraExposing : CameraStates.cameraIdle;
        public bool ImageReady => imageKept && DateTime.UtcNow >= end;
        public short PercentCompleted => (short)(end > start ? Math.Min(100, 100 * (DateTime.UtcNow - start).Ticks / (end - start).Ticks) : 100);
        public double LastExposureDuration => (end - start).TotalSeconds;
        public string LastExposureStartTime => start.ToString("yyyy-MM-ddTHH:mm:ss");

        public void StopExposure() => end = DateTime.UtcNow < end ? DateTime.UtcNow : end;

        public void AbortExposure()
        {
            StopExposure();
            imageKept = false;
        }

        /// <summary>
        /// Each binned pixel gathers a signal that grows with the exposure's length, far faster for a
        /// light frame than for a dark one, up to MaxADU.
        /// </summary>
        public object ImageArray
        {
            get
            {
                if (!ImageReady)
                {
                    throw new InvalidOperationException("No image is ready.");
                }
                int value = (int)Math.Min(MaxADU, LastExposureDuration * (light ? 2000 : 20) * BinX * BinY);
                int[,] image = new int[NumX, NumY];
                for (int x = 0; x < NumX; x++)
                {
                    for (int y = 0; y < NumY; y++)
                    {
                        image[x, y] = value;
                    }
                }
                return image;
            }
        }

        public object ImageArrayVariant
        {
            get
            {
                int[,] image = (int[,])ImageArray;
                object[,] variant = new object[NumX, NumY];
                Array.Copy(image, variant, image.Length);
                return variant;
            }
        }

        public bool CoolerOn { get; set; }
        public double SetCCDTemperature { get; set; }
        public double HeatSinkTemperature => 20;
        public double CCDTemperature => CoolerOn ? SetCCDTemperature : HeatSinkTemperature;
        public double CoolerPower => CoolerOn ? Math.Max(0, Math.Min(100, (HeatSinkTemperature - SetCCDTemperature) * 2.5)) : 0;

        public ArrayList Gains => new ArrayList { "Low", "Medium", "High" };
        public short Gain { get; set; }
        public short GainMin => 0;
        public short GainMax => (short)(Gains.Count - 1);
        public ArrayList Offsets => new ArrayList { "Low", "High" };
        public int Offset { get; set; }
        public int OffsetMin => 0;
        public int OffsetMax => Offsets.Count - 1;
        public ArrayList ReadoutModes => new ArrayList { "Normal", "Fast" };
        public short ReadoutMode { get; set; }
        public bool FastReadout { get; set; }

        public void PulseGuide(GuideDirections Direction, int Duration) => guideEnd = DateTime.UtcNow.AddMilliseconds(Duration);
        public bool IsPulseGuiding => DateTime.UtcNow < guideEnd;
    }
}
