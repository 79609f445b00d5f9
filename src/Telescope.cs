/*
 * Gives COM clients the hub's mount as a pass-through that holds no state. Each property and
 * method reads, writes or calls the same-named static member of TelescopeHardware, so every
 * instance shares one mount's connection, site, tracking and position. Unlike Camera, it has no
 * constructor and no Dispose, so creating an instance calls nothing on TelescopeHardware. The
 * first member a client touches is the first call to reach it; in the example that member is
 * Connected.
 */
using System;
using System.Runtime.InteropServices;
using ASCOM.DeviceInterface;

namespace ASCOM.JustAHub
{
    /// <summary>
    /// The hub's telescope driver, made by a client from its ProgID, ASCOM.JustAHub.Telescope. Every
    /// instance forwards to the one TelescopeHardware, so several programs share one mount.
    /// </summary>
    [ComVisible(true)]
    public class Telescope
    {
        /// <summary>
        /// Shared by every instance, so a client that sets this false disconnects the mount for all
        /// other instances as well.
        /// </summary>
        public bool Connected { get => TelescopeHardware.Connected; set => TelescopeHardware.Connected = value; }
        public bool CanSetDeclinationRate => TelescopeHardware.CanSetDeclinationRate;
        public bool CanSetGuideRates => TelescopeHardware.CanSetGuideRates;
        public bool CanSetPierSide => TelescopeHardware.CanSetPierSide;
        public bool CanSetRightAscensionRate => TelescopeHardware.CanSetRightAscensionRate;
        public bool CanSetTracking => TelescopeHardware.CanSetTracking;
        public bool CanSlew => TelescopeHardware.CanSlew;
        public bool CanSlewAltAz => TelescopeHardware.CanSlewAltAz;
        public bool CanSlewAltAzAsync => TelescopeHardware.CanSlewAltAzAsync;
        public bool CanSlewAsync => TelescopeHardware.CanSlewAsync;
        public bool CanSync => TelescopeHardware.CanSync;
        public bool CanSyncAltAz => TelescopeHardware.CanSyncAltAz;
        public bool CanUnpark => TelescopeHardware.CanUnpark;
        /// <summary>
        /// RightAscension is in hours and Declination in degrees, as the example prints them with h
        /// and ° units.
        /// </summary>
        public double RightAscension => TelescopeHardware.RightAscension;
        public double Declination => TelescopeHardware.Declination;
        public double SiderealTime => TelescopeHardware.SiderealTime;
        public PierSide SideOfPier { get => TelescopeHardware.SideOfPier; set => TelescopeHardware.SideOfPier = value; }
        public EquatorialCoordinateType EquatorialSystem => TelescopeHardware.EquatorialSystem;
        public bool Slewing => TelescopeHardware.Slewing;
        /// <summary>
        /// Site settings are shared too, so a latitude or longitude set by one client is what every
        /// other instance reads and what the mount works from.
        /// </summary>
        public double SiteLatitude { get => TelescopeHardware.SiteLatitude; set => TelescopeHardware.SiteLatitude = value; }
        public double SiteLongitude { get => TelescopeHardware.SiteLongitude; set => TelescopeHardware.SiteLongitude = value; }
        public double SiteElevation { get => TelescopeHardware.SiteElevation; set => TelescopeHardware.SiteElevation = value; }
        public double FocalLength => TelescopeHardware.FocalLength;
        public double ApertureArea => TelescopeHardware.ApertureArea;
        public DateTime UTCDate { get => TelescopeHardware.UTCDate; set => TelescopeHardware.UTCDate = value; }
        public bool DoesRefraction { get => TelescopeHardware.DoesRefraction; set => TelescopeHardware.DoesRefraction = value; }
        /// <summary>
        /// Tracking, its rate and the offset rates are single shared settings. A client that turns
        /// tracking off stops it for every other client.
        /// </summary>
        public bool Tracking { get => TelescopeHardware.Tracking; set => TelescopeHardware.Tracking = value; }
        public DriveRates TrackingRate { get => TelescopeHardware.TrackingRate; set => TelescopeHardware.TrackingRate = value; }
        /// <summary>
        /// Returns whatever collection TelescopeHardware gives. As ITrackingRates it can be
        /// enumerated and its Count read.
        /// </summary>
        public ITrackingRates TrackingRates => TelescopeHardware.TrackingRates;
        public double RightAscensionRate { get => TelescopeHardware.RightAscensionRate; set => TelescopeHardware.RightAscensionRate = value; }
        public double DeclinationRate { get => TelescopeHardware.DeclinationRate; set => TelescopeHardware.DeclinationRate = value; }
        public double GuideRateRightAscension { get => TelescopeHardware.GuideRateRightAscension; set => TelescopeHardware.GuideRateRightAscension = value; }
        public double GuideRateDeclination { get => TelescopeHardware.GuideRateDeclination; set => TelescopeHardware.GuideRateDeclination = value; }
        public double TargetRightAscension { get => TelescopeHardware.TargetRightAscension; set => TelescopeHardware.TargetRightAscension = value; }
        public double TargetDeclination { get => TelescopeHardware.TargetDeclination; set => TelescopeHardware.TargetDeclination = value; }
        public short SlewSettleTime { get => TelescopeHardware.SlewSettleTime; set => TelescopeHardware.SlewSettleTime = value; }
        /// <summary>
        /// Park, SetPark, FindHome and AbortSlew return once TelescopeHardware's call returns.
        /// Slewing, AtPark and AtHome show whether the move is done, which is why the example reads
        /// AtPark after Park.
        /// </summary>
        public void Park() => TelescopeHardware.Park();
        public void SetPark() => TelescopeHardware.SetPark();
        public void FindHome() => TelescopeHardware.FindHome();
        public void AbortSlew() => TelescopeHardware.AbortSlew();
        public bool AtPark => TelescopeHardware.AtPark;
        public bool AtHome => TelescopeHardware.AtHome;
        /// <summary>
        /// Direction and Duration pass through unchanged; the example's 500 ms pulse shows Duration
        /// is in milliseconds. IsPulseGuiding reports whether the pulse is still running.
        /// </summary>
        public void PulseGuide(GuideDirections Direction, int Duration) => TelescopeHardware.PulseGuide(Direction, Duration);
        public bool IsPulseGuiding => TelescopeHardware.IsPulseGuiding;
    }
}
