using ASCOM.JustAHub;
using Xunit;

namespace ASCOM.JustAHub.Tests
{
    /// <summary>
    /// The camera jobs, called through the hub's Camera class as a client calls it. They share
    /// CameraHardware's static state, so xunit runs them one at a time, as one class.
    /// </summary>
    public class CameraTests
    {
        [Fact]
        public void New_camera_refuses_CommandString_until_connected()
        {
            Camera camera = new Camera();
            camera.Dispose();
            camera = new Camera();
            Assert.Throws<NotConnectedException>(() => camera.CommandString("STATUS", false));
        }
    }
}
