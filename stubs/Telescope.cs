// Stand-in for a mount and its ASCOM driver, which the hub hosts by the ProgID ASCOM.Simulator.Telescope:
// only the members that the hub calls, as plain state kept and computed from what it is told.
using System;
using System.Collections;
using ASCOM.DeviceInterface;

namespace ASCOM.Simulator
{
    public class Telescope
    {
        private TimeSpan clockOffset;
        private DateTime slewEnd, guideEnd;
        private double parkHourAngle, parkDeclination = 90;

        /// <summary>
        /// At first the mount is at home, pointing at the celestial pole.
        /// </summary>
        public Telescope() => FindHome();

        public bool Connected { get; set; }
        public bool CanSetDeclinationRate => true;
        public bool CanSetGuideRates => true;
        public bool CanSetPierSide => true;
        public bool CanSetRightAscensionRate => true;
        public bool CanSetTracking => true;
        public bool CanSlew => true;
        public bool CanSlewAltAz => true;
        public bool CanSlewAltAzAsync => true;
        public bool CanSlewAsync => true;
        public bool CanSync => true;
        public bool CanSyncAltAz => true;
        public bool CanUnpark => true;

        public double SiteLatitude { get; set; }
        public double SiteLongitude { get; set; }
        public double SiteElevation { get; set; }
        public bool DoesRefraction { get; set; }
        public double FocalLength => 0.8;
        public double ApertureArea => Math.PI * 0.1 * 0.1;
        public EquatorialCoordinateType EquatorialSystem => EquatorialCoordinateType.equTopocentric;

        public DateTime UTCDate
        {
            get => DateTime.UtcNow + clockOffset;
            set => clockOffset = value - DateTime.UtcNow;
        }

        /// <summary>
        /// Local mean sidereal time in hours, from the mount's clock and the site's longitude.
        /// </summary>
        public double SiderealTime
        {
            get
            {
                double days = (UTCDate - new DateTime(2000, 1, 1, 12, 0, 0, DateTimeKind.Utc)).TotalDays;
                return Hours(18.697374558 + 24.06570982441908 * days + SiteLongitude / 15);
            }
        }

        public double RightAscension { get; private set; }
        public double Declination { get; private set; }
        public PierSide SideOfPier { get; set; }
        public bool AtPark { get; private set; }
        public bool AtHome { get; private set; }

        /// <summary>
        /// Moves are made at once; Slewing then stays true for the settle time, as ASCOM asks.
        /// </summary>
        public bool Slewing => DateTime.UtcNow < slewEnd;

        public bool Tracking { get; set; }
        public DriveRates TrackingRate { get; set; }
        public ITrackingRates TrackingRates => new DriveRateList();
        public double RightAscensionRate { get; set; }
        public double DeclinationRate { get; set; }
        public double GuideRateRightAscension { get; set; } = 15.041 / 3600 / 2;
        public double GuideRateDeclination { get; set; } = 15.041 / 3600 / 2;
        public double TargetRightAscension { get; set; }
        public double TargetDeclination { get; set; }
        public short SlewSettleTime { get; set; }

        /// <summary>
        /// Brings an angle in hours into 0 to 24.
        /// </summary>
        private static double Hours(double hours) => (hours % 24 + 24) % 24;

        /// <summary>
        /// Points the mount, going over the pole where the declination passes 90°.
        /// </summary>
        private void Point(double rightAscension, double declination)
        {
            if (Math.Abs(declination) > 90)
            {
                declination = Math.Sign(declination) * 180 - declination;
                rightAscension += 12;
            }
            RightAscension = Hours(rightAscension);
            Declination = declination;
        }

        private void MoveTo(double hourAngle, double declination)
        {
            Point(SiderealTime - hourAngle, declination);
            AtHome = AtPark = false;
            slewEnd = DateTime.UtcNow.AddSeconds(SlewSettleTime);
        }

        public void Park()
        {
            MoveTo(parkHourAngle, parkDeclination);
            AtPark = true;
        }

        public void SetPark()
        {
            parkHourAngle = SiderealTime - RightAscension;
            parkDeclination = Declination;
        }

        public void FindHome()
        {
            MoveTo(0, 90);
            AtHome = true;
        }

        public void AbortSlew() => slewEnd = DateTime.UtcNow;

        /// <summary>
        /// Moves the mount at once by the guide rate (degrees a second) times the duration: north and
        /// south on Declination, east and west on RightAscension.
        /// </summary>
        public void PulseGuide(GuideDirections Direction, int Duration)
        {
            double north = GuideRateDeclination * Duration / 1000, east = GuideRateRightAscension * Duration / 1000 / 15;
            switch (Direction)
            {
                case GuideDirections.guideNorth: Point(RightAscension, Declination + north); break;
                case GuideDirections.guideSouth: Point(RightAscension, Declination - north); break;
                case GuideDirections.guideEast: Point(RightAscension + east, Declination); break;
                case GuideDirections.guideWest: Point(RightAscension - east, Declination); break;
            }
            guideEnd = DateTime.UtcNow.AddMilliseconds(Duration);
        }

        public bool IsPulseGuiding => DateTime.UtcNow < guideEnd;
    }

    /// <summary>
    /// The four drive rates, which the mount offers.
    /// </summary>
    public class DriveRateList : ITrackingRates
    {
        public int Count => 4;
        public IEnumerator GetEnumerator() => Enum.GetValues(typeof(DriveRates)).GetEnumerator();
    }
}
