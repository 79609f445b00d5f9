/*
 * Exercises the hub's camera through its public Camera class. Each test builds its own instance
 * with Connect or new Camera, yet all of them act on the same hosted camera, so a test starts from
 * whatever the previous one left behind. Timed behaviour is checked by polling with WaitFor, which
 * gives up after five seconds. The trace-log tests delete the log file first, then read only what
 * the calls under test appended. Tests that need a known start, such as C3, first force it through
 * Dispose.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using ASCOM.DeviceInterface;
using Xunit;

namespace ASCOM.JustAHub.Tests
{
    /// <summary>
    /// The camera jobs, called through the hub's Camera class as a client calls it. They share
    /// CameraHardware's static state, so they stay in this one class, which xunit runs one at a time.
    /// </summary>
    public class CameraTests
    {
        /// <summary>
        /// Connected is shared, so connecting here also connects every other instance.
        /// </summary>
        private static Camera Connect()
        {
            Camera camera = new Camera();
            camera.Connected = true;
            return camera;
        }

        /// <summary>
        /// Polls every 20 ms and returns when done is true or after about five seconds, without
        /// failing. The caller's next assertion decides the outcome.
        /// </summary>
        internal static void WaitFor(Func<bool> done)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done() && watch.Elapsed.TotalSeconds < 5)
            {
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// The stub TraceLogger's default path for the log type JustAHubCamera, which is where the
        /// tests expect the hub to write.
        /// </summary>
        private static string Log => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ASCOM", "Logs", "JustAHubCamera.txt");

        [Fact]
        public void C1_every_camera_shares_the_one_hosted_camera()
        {
            Camera first = Connect();
            first.BinX = 3;
            // Created after BinX was changed on the first instance. It sees both the connection
            // and BinX 3, which holds only if the state is shared rather than kept per instance.
            Camera second = new Camera();
            Assert.True(second.Connected);
            Assert.Equal(3, second.BinX);
        }

        [Fact]
        public void C2_identity_is_read_and_written_to_the_trace_log()
        {
            Camera camera = Connect();
            // Deleted after connecting, so the log holds only lines from the reads below, each
            // expected in the form "Member Get value".
            File.Delete(Log);
            string[] values = { camera.Description, camera.DriverInfo, camera.DriverVersion, camera.Name };
            Assert.Equal(3, camera.InterfaceVersion);
            string log = File.ReadAllText(Log);
            Assert.All(values, value => Assert.False(string.IsNullOrEmpty(value)));
            Assert.Contains("Description Get " + values[0], log);
            Assert.Contains("Name Get " + values[3], log);
            Assert.Contains("InterfaceVersion Get 3", log);
        }

        [Fact]
        public void C3_CommandString_is_refused_until_connected_then_reaches_the_camera()
        {
            // Disposing a throwaway instance leaves the shared camera disconnected, whatever
            // earlier tests did, before the refusal is checked.
            new Camera().Dispose();
            Camera camera = new Camera();
            Assert.Throws<NotConnectedException>(() => camera.CommandString("STATUS", false));
            camera.Connected = true;
            // Connecting and then disconnecting again checks that a disconnect, and not only the
            // initial state, brings the refusal back.
            camera.Connected = false;
            Assert.Throws<NotConnectedException>(() => camera.CommandString("STATUS", false));
            camera.Connected = true;
            Assert.Contains("STATUS", camera.CommandString("STATUS", false));
        }

        /// <summary>
        /// Checks state while a 0.3 s exposure runs, then after it. With the stub, PercentCompleted
        /// is 100 × elapsed ticks / total ticks, so 0.15 s in gives 50, and 100 once ImageReady.
        /// </summary>
        private static int[,] Expose(Camera camera, bool light)
        {
            camera.StartExposure(0.3, light);
            Assert.Equal(CameraStates.cameraExposing, camera.CameraState);
            Assert.InRange(camera.PercentCompleted, 0, 99);
            WaitFor(() => camera.ImageReady);
            Assert.Equal(CameraStates.cameraIdle, camera.CameraState);
            Assert.Equal(100, camera.PercentCompleted);
            return (int[,])camera.ImageArray;
        }

        [Fact]
        public void C4_exposure_on_a_binned_subframe_gives_an_image_of_that_size()
        {
            Camera camera = Connect();
            camera.BinX = camera.BinY = 2;
            camera.StartX = 10;
            camera.StartY = 20;
            camera.NumX = 100;
            camera.NumY = 50;
            // With the stub, each pixel is min(65535, 0.3 × 20 × 2 × 2) = 24 for the dark frame
            // and 0.3 × 2000 × 2 × 2 = 2400 for the light frame, so the light mean is larger.
            int[,] dark = Expose(camera, false);
            int[,] light = Expose(camera, true);
            Assert.Equal(0.3, camera.LastExposureDuration, 3);
            // The start time string is compared with UtcNow, so it must be written in UTC and fall
            // within the last five seconds.
            Assert.InRange(DateTime.Parse(camera.LastExposureStartTime), DateTime.UtcNow.AddSeconds(-5), DateTime.UtcNow);
            Assert.Equal(new[] { 100, 50 }, new[] { light.GetLength(0), light.GetLength(1) });
            Assert.True(light.Cast<int>().Average() > dark.Cast<int>().Average());
            Assert.Equal(light.Cast<int>(), ((object[,])camera.ImageArrayVariant).Cast<int>());
            camera.StartExposure(10, true);
            // Stopping a 10 s exposure early keeps its image, so ImageReady is true and the
            // recorded duration is cut short.
            camera.StopExposure();
            Assert.True(camera.ImageReady);
            Assert.True(camera.LastExposureDuration < 10);
            camera.StartExposure(10, true);
            // Aborting discards the image, so ImageReady is false and the camera is idle at once.
            camera.AbortExposure();
            Assert.False(camera.ImageReady);
            Assert.Equal(CameraStates.cameraIdle, camera.CameraState);
        }

        [Fact]
        public void C5_cooler_holds_the_set_point_and_warms_to_the_heat_sink_when_off()
        {
            Camera camera = Connect();
            camera.SetCCDTemperature = -10;
            camera.CoolerOn = true;
            Assert.Equal(-10, camera.CCDTemperature);
            Assert.True(camera.CoolerPower > 0);
            camera.CoolerOn = false;
            Assert.Equal(camera.HeatSinkTemperature, camera.CCDTemperature);
            Assert.Equal(0, camera.CoolerPower);
        }

        [Fact]
        public void C6_gain_offset_and_readout_are_set_and_read_back()
        {
            Camera camera = Connect();
            // GainMax and OffsetMax are indexes into the Gains and Offsets lists, hence the Count
            // - 1 checks.
            camera.Gain = camera.GainMax;
            camera.Offset = camera.OffsetMax;
            camera.ReadoutMode = 1;
            camera.FastReadout = true;
            Assert.Equal(camera.Gains.Count - 1, camera.Gain);
            Assert.Equal(0, camera.GainMin);
            Assert.Equal(camera.Offsets.Count - 1, camera.Offset);
            Assert.Equal(0, camera.OffsetMin);
            Assert.Equal(1, camera.ReadoutMode);
            Assert.Equal(2, camera.ReadoutModes.Count);
            Assert.True(camera.FastReadout);
        }

        [Fact]
        public void C7_sensor_figures_and_capabilities()
        {
            Camera camera = Connect();
            Assert.Equal(new[] { 1024, 768 }, new[] { camera.CameraXSize, camera.CameraYSize });
            // MaxBinX and MaxBinY are short but go into the double array so all four values
            // compare in one assertion.
            Assert.Equal(new[] { 5.4, 5.4, 4, 4 }, new double[] { camera.PixelSizeX, camera.PixelSizeY, camera.MaxBinX, camera.MaxBinY });
            Assert.Equal(SensorType.Monochrome, camera.SensorType);
            Assert.False(string.IsNullOrEmpty(camera.SensorName));
            Assert.Equal(0, camera.BayerOffsetX + camera.BayerOffsetY);
            Assert.Equal(camera.MaxADU * camera.ElectronsPerADU, camera.FullWellCapacity);
            // Passes only if ExposureResolution lies between ExposureMin and ExposureMax.
            Assert.InRange(camera.ExposureResolution, camera.ExposureMin, camera.ExposureMax);
            Assert.True(camera.HasShutter && camera.CanAbortExposure && camera.CanAsymmetricBin && camera.CanFastReadout && camera.CanGetCoolerPower && camera.CanPulseGuide && camera.CanSetCCDTemperature && camera.CanStopExposure);
        }

        [Fact]
        public void C8_pulse_guide_runs_for_its_duration()
        {
            Camera camera = Connect();
            camera.PulseGuide(GuideDirections.guideNorth, 200);
            Assert.True(camera.IsPulseGuiding);
            WaitFor(() => !camera.IsPulseGuiding);
            Assert.False(camera.IsPulseGuiding);
        }

        [Fact]
        public void C9_dispose_releases_the_camera_and_cameras_work_again()
        {
            Camera camera = Connect();
            camera.Dispose();
            // A second Dispose must not throw.
            camera.Dispose();
            Assert.False(camera.Connected);
            camera.Connected = true;
            // The log is deleted after reconnecting, so reading Name alone must recreate the file
            // with the name in it.
            File.Delete(Log);
            Assert.Contains(camera.Name, File.ReadAllText(Log));
        }
    }
}
