using System;

using ASCOM;
using ASCOM.DeviceInterface;
using ASCOM.Utilities;


namespace ASCOM.JustAHub
{
    internal static partial class TelescopeHardware
    {
        /// <summary>
        /// Indicates whether the scope is in the slewing state.
        /// </summary>
        public static bool Slewing
        {
            get
            {
                // Slewing is read from the mount on every call and never cached, so a poll always
                // reflects the mount's current state.
                return device.Slewing;
            }
        }
        /// <summary>
        /// Returns settling time after a slew has been completed.
        /// </summary>
        public static short SlewSettleTime
        {
            get
            {
                return device.SlewSettleTime;
            }
            set
            {
                // The value goes to the mount unchanged; this class adds no range check, so any
                // rejection of the value comes from the mount driver.
                device.SlewSettleTime = value;
            }
        }
        /// <summary>
        /// Gets/sets the current target declination.
        /// </summary>
        public static double TargetDeclination
        {
            get
            {
                return device.TargetDeclination;
            }
            set
            {
                // No validation or unit conversion happens here, so the value must already be in
                // the units the mount driver expects.
                device.TargetDeclination = value;
            }
        }
        /// <summary>
        /// Gets/sets the current target right ascension.
        /// </summary>
        public static double TargetRightAscension
        {
            get
            {
                return device.TargetRightAscension;
            }
            set
            {
                // This is forwarded as is, like the declination, so setting both targets takes two
                // separate calls to the mount.
                device.TargetRightAscension = value;
            }
        }
        /// <summary>
        /// True if telescope is currently tracking, false if not.
        /// </summary>
        public static bool Tracking
        {
            get
            {
                return device.Tracking;
            }
            set
            {
                // Turning tracking on or off changes the mount itself, so every client of this hub
                // sees the new state at once.
                device.Tracking = value;
            }
        }
        /// <summary>
        /// Gets or sets the current UTC date/time of the scope's internal clock.
        /// </summary>
        public static DateTime UTCDate
        {
            get
            {
                return device.UTCDate;
            }
            set
            {
                // The clock setting goes straight to the mount, and this hub keeps no copy of the
                // time of its own.
                device.UTCDate = value;
            }
        }
        /// <summary>
        /// Returns the telescope's aperture area in square meters.
        /// </summary>
        public static double ApertureArea
        {
            get
            {
                // Whatever area the mount reports is returned unchanged, with no unit conversion
                // in this class.
                return device.ApertureArea;
            }
        }
        /// <summary>
        /// True if the telescope has been put into the home position, false otherwise.
        /// </summary>
        public static bool AtHome
        {
            get
            {
                return device.AtHome;
            }
        }
        /// <summary>
        /// True if the scope is parked, false otherwise.
        /// </summary>
        public static bool AtPark
        {
            get
            {
                // The park state is read live from the mount, so a park begun through another
                // client shows up here as well.
                return device.AtPark;
            }
        }
        /// <summary>
        /// Returns a flag indicating whether this telescope supports declination axis ('Dec') offset rates (drift).
        /// </summary>
        public static bool CanSetDeclinationRate
        {
            get
            {
                // The capability flags below come only from the mount, so clients of this hub are
                // offered exactly what the mount supports.
                return device.CanSetDeclinationRate;
            }
        }
        /// <summary>
        /// True if this telescope supports setting the guide rates for separate axes (i.e. the GuideRateDeclination and GuideRateRightAscension properties are supported)
        /// </summary>
        public static bool CanSetGuideRates
        {
            get
            {
                return device.CanSetGuideRates;
            }
        }
        /// <summary>
        /// True if this telescope is capable of programmed setting of its pointing state (the SideOfPier property can be set).
        /// </summary>
        public static bool CanSetPierSide
        {
            get
            {
                return device.CanSetPierSide;
            }
        }
        /// <summary>
        /// Returns a flag indicating whether this telescope supports Right Ascension axis offset rates (drift).
        /// </summary>
        public static bool CanSetRightAscensionRate
        {
            get
            {
                return device.CanSetRightAscensionRate;
            }
        }
        /// <summary>
        /// Returns a flag indicating whether this telescope is capable of alt/azimuth slews (i.e. has CanSetAlt and CanSetAz set to true)
        /// </summary>
        public static bool CanSlewAltAz
        {
            get
            {
                return device.CanSlewAltAz;
            }
        }



    }
}
