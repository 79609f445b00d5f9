/*
 * Forwards telescope calls to a hosted mount driver that is created at run time from a COM ProgID
 * stored in the ASCOM Profile. The driver is kept in one static field, so every caller shares the
 * same mount. Connected must be set before any other member is used, because only its setter
 * creates the driver.
 */
using ASCOM.Utilities;

namespace ASCOM.JustAHub
{
    internal static partial class TelescopeHardware
    {
        /// <summary>
        /// The hosted mount's driver, bound at run time and shared by every Telescope instance.
        /// </summary>
        private static dynamic device;

        /// <summary>
        /// Setting makes the hosted mount, where there is none yet, from the Profile's
        /// "Device ProgID", then passes the value on to it.
        /// </summary>
        public static bool Connected
        {
            // The null check comes first, so reading Connected before any set returns false
            // instead of calling into a missing driver.
            get { return device != null && device.Connected; }
            set
            {
                // Once created, the driver object is reused on every later set, including after
                // setting false.
                if (device == null)
                {
                    using (Profile profile = new Profile { DeviceType = "Telescope" })
                    {
                        // The ProgID is read under the Telescope type's full name. If none is
                        // stored, it falls back to the simulator ProgID. CreateObject then binds
                        // to that ProgID late, through COM.
                        device = Microsoft.VisualBasic.Interaction.CreateObject(profile.GetValue(typeof(Telescope).FullName, "Device ProgID", "", "ASCOM.Simulator.Telescope"));
                    }
                }
                // Setting false with no driver yet still creates one before disconnecting it.
                device.Connected = value;
            }
        }

        public static bool CanSetTracking
        {
            // Like every other getter here, this fails unless Connected has been set once to
            // create the driver.
            get { return device.CanSetTracking; }
        }

        public static bool CanSlew
        {
            get { return device.CanSlew; }
        }

        public static bool CanSlewAsync
        {
            get { return device.CanSlewAsync; }
        }

        public static bool CanSync
        {
            get { return device.CanSync; }
        }

        public static bool CanUnpark
        {
            get { return device.CanUnpark; }
        }

        public static double Declination
        {
            get { return device.Declination; }
        }

        public static double DeclinationRate
        {
            get { return device.DeclinationRate; }
            // The value is passed through unchanged, and the hosted driver applies its own range
            // rules.
            set { device.DeclinationRate = value; }
        }

        public static double FocalLength
        {
            get { return device.FocalLength; }
        }

        public static double RightAscension
        {
            get { return device.RightAscension; }
        }

        public static double RightAscensionRate
        {
            get { return device.RightAscensionRate; }
            set { device.RightAscensionRate = value; }
        }

        public static double SiderealTime
        {
            get { return device.SiderealTime; }
        }

        public static double SiteElevation
        {
            get { return device.SiteElevation; }
            set { device.SiteElevation = value; }
        }

        public static double SiteLatitude
        {
            get { return device.SiteLatitude; }
            set { device.SiteLatitude = value; }
        }

        public static double SiteLongitude
        {
            get { return device.SiteLongitude; }
            set { device.SiteLongitude = value; }
        }
    }
}
