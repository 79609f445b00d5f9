/*
 * Forwards ASCOM camera calls, mostly through late binding, to a hosted camera driver that is
 * created from a ProgID stored in the ASCOM Profile. All state is static: the hosted device, the
 * trace logger and the Util object are shared by every caller. Setting Connected creates the
 * logger and the device if they are missing, so it must run before any other member. Dispose
 * releases the device and tears down the logger and utilities, and the next Connected set builds
 * them again.
 */
using ASCOM;
using ASCOM.DeviceInterface;
using ASCOM.JustAHub;
using ASCOM.Utilities;
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;


namespace ASCOM.JustAHub
{
    static partial class CameraHardware
    {
        #region Hosted camera, trace log and checks

        /// <summary>
        /// The hosted camera's driver, bound at run time and shared by every Camera instance.
        /// </summary>
        private static dynamic device;

        /// <summary>
        /// Written only through LogMessage. It is null until InitialiseHardware runs and null again
        /// after Dispose, so any logging member fails in those windows.
        /// </summary>
        private static TraceLogger TL;

        /// <summary>
        /// Created and disposed alongside TL.
        /// </summary>
        private static Util utilities;

        /// <summary>
        /// Makes the trace log and utilities where there are none, as at first or after Dispose.
        /// </summary>
        internal static void InitialiseHardware()
        {
            // The null-coalescing assignments keep existing objects, so repeated calls never
            // replace a live logger.
            TL = TL ?? new TraceLogger("", "JustAHubCamera") { Enabled = true };
            utilities = utilities ?? new Util();
        }

        /// <summary>
        /// Setting makes the hosted camera, where there is none yet (as after Dispose), from the
        /// Profile's "Device ProgID", then passes the value on to it.
        /// </summary>
        internal static bool Connected
        {
            // The check short-circuits when there is no device, so the getter returns false
            // instead of dereferencing null. This lets CheckConnected raise NotConnectedException
            // before the first connect.
            get { return device != null && device.Connected; }
            set
            {
                if (device == null)
                {
                    InitialiseHardware();
                    using (Profile profile = new Profile { DeviceType = "Camera" })
                    {
                        // The ProgID is read from the value keyed by Camera's full type name. If
                        // it is absent, the simulator camera's ProgID is used, and CreateObject
                        // instantiates that COM class.
                        device = Microsoft.VisualBasic.Interaction.CreateObject(profile.GetValue(typeof(Camera).FullName, "Device ProgID", "", "ASCOM.Simulator.Camera"));
                    }
                }
                // The value is forwarded even when it is false, so setting false while no device
                // exists still creates one first.
                device.Connected = value;
            }
        }

        internal static void LogMessage(string identifier, string message)
        {
            TL.LogMessage(identifier, message);
        }

        private static void CheckConnected(string message)
        {
            if (!Connected)
            {
                // The argument names the guarded member. For example, "CommandString" yields "The
                // camera is not connected, so CommandString cannot run."
                throw new NotConnectedException($"The camera is not connected, so {message} cannot run.");
            }
        }

        private static void ReleaseArrayMemory()
        {
            GC.Collect();
        }

        #endregion

        #region CommandString and Dispose
        
        public static string CommandString(string command, bool raw)
        {
            CheckConnected("CommandString");
            return device.CommandString(command, raw);
        }

        public static void Dispose()
        {
            // Clean up the tracelogger and util objects
            if (device != null)
            {
                try {
                    // Logging happens before release while TL still exists. Each step has its own
                    // try, so one failure does not stop the teardown that follows.
                    LogMessage("JustAHub.Dispose", "Disposing of assets and closing down.");
                } catch { }
                try {
                    // release device via dynamic dispatch
                    Marshal.ReleaseComObject(device);
                } catch (Exception) { }
                try { LogMessage("JustAHub.Dispose", "Released camera COM object."); } catch { }
                // Clearing the field makes the next Connected set recreate the device.
                device = null;
            }
            // After this, LogMessage cannot write until InitialiseHardware runs again, which the
            // Connected setter does when device is null.
            try { TL.Enabled = false; TL.Dispose(); TL = null; } catch { }
            try {
                utilities.Dispose();
                utilities = null;
            } catch { }
            
        }

        #endregion

        #region ICamera Implementation
        // ASCOM ICamera methods & properties, dispatched dynamically
        public static string Description { get {
            // These identity getters have no connection check. With no device, the dynamic member
            // access on null throws a RuntimeBinderException rather than NotConnectedException.
            string r = device.Description;
            LogMessage("Description Get", r);
            return r;
        }}
        public static string DriverInfo { get {
            string r = device.DriverInfo;
            LogMessage("DriverInfo Get", r);
            return r;
        }}
        public static string DriverVersion { get {
            string r = device.DriverVersion;
            LogMessage("DriverVersion Get", r);
            return r;
        }}
        public static short InterfaceVersion { get {
            // The dynamic result is converted to short at run time, so a value that cannot be
            // converted throws here.
            short r = device.InterfaceVersion;
            LogMessage("InterfaceVersion Get", r.ToString());
            return r;
        }}
        public static string Name { get {
            string r = device.Name;
            LogMessage("Name Get", r);
            return r;
        }
        }
        /// <summary>
        /// This is a plain pass-through with no connection check or logging, like the members below
        /// it.
        /// </summary>
        internal static void AbortExposure()
        {
            device.AbortExposure();
        }
        internal static short BayerOffsetX
        {
            get
            {
                return device.BayerOffsetX;
            }
        }

        internal static short BayerOffsetY
        {
            get
            {
                return device.BayerOffsetY;
            }
        }

        internal static short BinX
        {
            get
            {
                return device.BinX;
            }
            set
            {
                // No range check is done here; the value reaches the hosted driver unchanged.
                device.BinX = value;
            }
        }

        internal static short BinY
        {
            get
            {
                return device.BinY;
            }
            set
            {
                device.BinY = value;
            }
        }

        internal static double CCDTemperature
        {
            get
            {
                return device.CCDTemperature;
            }
        }

        /// <summary>
        /// Casting to an enum does not validate, so a number outside CameraStates' members is
        /// returned as is.
        /// </summary>
        internal static DeviceInterface.CameraStates CameraState
        {
            get
            {
                // The device's value is converted to the CameraStates enumeration so callers get
                // a typed value.
                return (ASCOM.DeviceInterface.CameraStates)device.CameraState;
            }
        }

        internal static int CameraXSize
        {
            get
            {
                // Under the ASCOM camera interface this is the sensor width in unbinned pixels,
                // read straight from the device.
                return device.CameraXSize;
            }
        }

        internal static int CameraYSize
        {
            get
            {
                return device.CameraYSize;
            }
        }

        #endregion
    }
}
