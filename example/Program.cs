// Does a client program's part: makes the hub's drivers by their ProgIDs and calls them late bound.
using System;
using System.Linq;
using System.Threading;
using ASCOM.DeviceInterface;
using Microsoft.VisualBasic;

namespace ASCOM.JustAHub.Example
{
    internal static class Program
    {
        private static void Main()
        {
            // Creates the driver through COM by its ProgID. Because the result is dynamic, every
            // member below is bound at run time, so a wrong name or argument type fails only when
            // that line runs.
            dynamic camera = Interaction.CreateObject("ASCOM.JustAHub.Camera");
            try
            {
                // This is called before Connected is set, so NotConnectedException is expected
                // here and is reported. Any other exception ends the program.
                camera.CommandString("STATUS", false);
            }
            catch (NotConnectedException e)
            {
                Console.WriteLine("CommandString before connecting: " + e.Message);
            }
            camera.Connected = true;
            Console.WriteLine($"Camera: {camera.Name}; {camera.Description}; {camera.DriverInfo} {camera.DriverVersion}, interface {camera.InterfaceVersion}");
            // The chained assignment sets BinY, then BinX, to 2. The properties are short, hence
            // the cast. Together with the next lines this asks for a 200 × 150 binned subframe
            // starting at 100, 100.
            camera.BinX = camera.BinY = (short)2;
            camera.StartX = camera.StartY = 100;
            camera.NumX = 200;
            camera.NumY = 150;
            // Starts a one-second light frame and returns at once. The loop then polls ImageReady
            // every 100 ms.
            camera.StartExposure(1.0, true);
            while (!camera.ImageReady)
            {
                Thread.Sleep(100);
            }
            // The dynamic value is converted to int[,] here and throws if the driver returns
            // another array type.
            int[,] image = camera.ImageArray;
            Console.WriteLine($"Image: {image.GetLength(0)} x {image.GetLength(1)}, mean pixel value {image.Cast<int>().Average()}");
            camera.SetCCDTemperature = -10.0;
            camera.CoolerOn = true;
            Console.WriteLine($"Cooler on at -10 °C: CCD temperature {camera.CCDTemperature} °C, power {camera.CoolerPower} %");
            camera.Connected = false;
            // Passes to CameraHardware.Dispose, which acts on the camera shared by every instance.
            camera.Dispose();

            dynamic telescope = Interaction.CreateObject("ASCOM.JustAHub.Telescope");
            telescope.Connected = true;
            Console.WriteLine($"Telescope: RA {telescope.RightAscension:F4} h, Dec {telescope.Declination:F4}°, sidereal time {telescope.SiderealTime:F4} h");
            telescope.SiteLatitude = 51.48;
            telescope.SiteLongitude = 0.0;
            telescope.Tracking = true;
            telescope.PulseGuide(GuideDirections.guideNorth, 500);
            Console.WriteLine($"After guiding north for 500 ms: RA {telescope.RightAscension:F4} h, Dec {telescope.Declination:F4}°");
            telescope.Park();
            Console.WriteLine($"Parked: AtPark {telescope.AtPark}");
            telescope.Connected = false;
        }
    }
}
