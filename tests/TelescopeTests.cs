/*
 * Runs the hub's Telescope through a client's calls and checks what the shared mount reports back.
 * Every test gets its telescope from Connect. Because all telescopes read one static state, values
 * set by one test can still be there in the next. The tests therefore either set what they assert
 * or move the mount to a known place with FindHome first.
 */
using System;
using System.Linq;
using ASCOM.DeviceInterface;
using Xunit;

namespace ASCOM.JustAHub.Tests
{
    /// <summary>
    /// The telescope jobs, called through the hub's Telescope class as a client calls it. They share
    /// TelescopeHardware's static state, so they stay in this one class, which xunit runs one at a time.
    /// </summary>
    public class TelescopeTests
    {
        /// <summary>
        /// Each test starts here. Setting Connected once connects the shared mount for every later
        /// Telescope instance, as T1 shows.
        /// </summary>
        private static Telescope Connect()
        {
            Telescope telescope = new Telescope();
            telescope.Connected = true;
            return telescope;
        }

        [Fact]
        public void T1_every_telescope_shares_the_one_hosted_mount()
        {
            Connect().SiteElevation = 1234;
            // This second instance is never connected by hand. It reports Connected and the
            // elevation set through the first instance only because both read the same hosted
            // state.
            Telescope second = new Telescope();
            Assert.True(second.Connected);
            Assert.Equal(1234, second.SiteElevation);
        }

        [Fact]
        public void T2_capabilities()
        {
            Telescope t = Connect();
            Assert.True(t.CanSetDeclinationRate && t.CanSetGuideRates && t.CanSetPierSide && t.CanSetRightAscensionRate && t.CanSetTracking && t.CanSlew && t.CanSlewAltAz && t.CanSlewAltAzAsync && t.CanSlewAsync && t.CanSync && t.CanSyncAltAz && t.CanUnpark);
        }

        [Fact]
        public void T3_sidereal_time_follows_the_clock_and_longitude_and_home_points_at_the_pole()
        {
            Telescope telescope = Connect();
            telescope.SiteLongitude = -75;
            telescope.UTCDate = new DateTime(2000, 1, 1, 12, 0, 0, DateTimeKind.Utc);
            // 18.697374558 hours is the Greenwich mean sidereal time at noon UTC on 2000-01-01. A
            // longitude of -75 degrees is -5 hours, so local sidereal time is about 13.697 hours,
            // checked to 3 places.
            Assert.Equal(18.697374558 - 5, telescope.SiderealTime, 3);
            telescope.FindHome();
            Assert.Equal(90, telescope.Declination);
            // Home has right ascension equal to sidereal time, which is hour angle zero, with
            // declination 90.
            Assert.Equal(telescope.SiderealTime, telescope.RightAscension, 3);
            telescope.SideOfPier = PierSide.pierWest;
            Assert.Equal(PierSide.pierWest, telescope.SideOfPier);
            Assert.Equal(EquatorialCoordinateType.equTopocentric, telescope.EquatorialSystem);
        }

        [Fact]
        public void T4_site_optics_and_clock_are_set_and_read_back()
        {
            Telescope telescope = Connect();
            telescope.SiteLatitude = 51.5;
            telescope.SiteLongitude = -0.1;
            telescope.DoesRefraction = true;
            DateTime clock = DateTime.UtcNow.AddHours(-3);
            telescope.UTCDate = clock;
            Assert.Equal(new[] { 51.5, -0.1 }, new[] { telescope.SiteLatitude, telescope.SiteLongitude });
            Assert.True(telescope.DoesRefraction);
            // The clock keeps running after it is set, so the read-back may be up to 5 seconds
            // later than the value written.
            Assert.InRange(telescope.UTCDate, clock, clock.AddSeconds(5));
            Assert.True(telescope.FocalLength > 0 && telescope.ApertureArea > 0);
        }

        [Fact]
        public void T5_tracking_and_rates_are_set_and_read_back()
        {
            Telescope telescope = Connect();
            telescope.Tracking = true;
            telescope.TrackingRate = DriveRates.driveLunar;
            telescope.RightAscensionRate = 0.1;
            telescope.DeclinationRate = -0.2;
            telescope.GuideRateRightAscension = 0.003;
            telescope.GuideRateDeclination = 0.004;
            Assert.True(telescope.Tracking);
            Assert.Equal(DriveRates.driveLunar, telescope.TrackingRate);
            Assert.Equal(new[] { 0.1, -0.2, 0.003, 0.004 }, new[] { telescope.RightAscensionRate, telescope.DeclinationRate, telescope.GuideRateRightAscension, telescope.GuideRateDeclination });
            Assert.Equal(4, telescope.TrackingRates.Count);
            // The rates must come in enum order 0 to 3, so driveLunar is the second of the four.
            Assert.Equal(Enumerable.Range(0, 4).Select(rate => (DriveRates)rate), telescope.TrackingRates.Cast<DriveRates>());
        }

        [Fact]
        public void T6_targets_and_settle_time_are_set_and_read_back()
        {
            Telescope telescope = Connect();
            telescope.TargetRightAscension = 5.5;
            telescope.TargetDeclination = -5.4;
            telescope.SlewSettleTime = 2;
            // The explicit double array lets the settle time compare as a double beside the
            // coordinates.
            Assert.Equal(new[] { 5.5, -5.4, 2 }, new double[] { telescope.TargetRightAscension, telescope.TargetDeclination, telescope.SlewSettleTime });
        }

        [Fact]
        public void T7_park_set_park_home_and_abort()
        {
            Telescope telescope = Connect();
            telescope.SlewSettleTime = 0;
            telescope.FindHome();
            telescope.GuideRateDeclination = 1;
            // At 1 degree per second for 10000 ms, the pulse moves declination from 90 to 80.
            // SetPark then records that position as park.
            telescope.PulseGuide(GuideDirections.guideSouth, 10000);
            telescope.SetPark();
            telescope.FindHome();
            Assert.True(telescope.AtHome && !telescope.AtPark);
            telescope.SlewSettleTime = 30;
            telescope.Park();
            // With a 30 second settle time, Slewing is still true right after Park. AbortSlew ends
            // it.
            Assert.True(telescope.AtPark && !telescope.AtHome && telescope.Slewing);
            Assert.Equal(80, telescope.Declination, 6);
            telescope.AbortSlew();
            Assert.False(telescope.Slewing);
        }

        [Fact]
        public void T8_pulse_guide_north_moves_declination_by_the_guide_rate_and_ends()
        {
            Telescope telescope = Connect();
            telescope.FindHome();
            telescope.GuideRateDeclination = 0.005;
            telescope.PulseGuide(GuideDirections.guideSouth, 2000);
            telescope.PulseGuide(GuideDirections.guideNorth, 200);
            Assert.True(telescope.IsPulseGuiding);
            // South for 2000 ms at 0.005 degrees per second is -0.01 degrees, and north for 200 ms
            // is +0.001 degrees. The full offset is expected at once while the north pulse still
            // reports guiding.
            Assert.Equal(90 - 0.01 + 0.001, telescope.Declination, 9);
            CameraTests.WaitFor(() => !telescope.IsPulseGuiding);
            Assert.False(telescope.IsPulseGuiding);
        }
    }
}
