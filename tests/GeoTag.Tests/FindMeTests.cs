/*
 * Checks the My position page. A fix is shown as text and on the map, and it is kept in the
 * settings. A disabled sensor or refused consent leaves the map empty at zoom 1, and with refused
 * consent nothing is saved.
 */
using System.Device.Location;
using Xunit;

namespace GeoTag.Tests
{
    public class FindMeTests
    {
        [Fact]
        public void FindMeShowsTheFixOnTheMapAndStoresIt()
        {
            Phone.WithConsent();
            // Two fixes arrive in turn. App bar button 1 opens the send page, and after back,
            // button 2 returns home.
            var shown = Phone.Start("tap btMyPosition\ngps 48.85837 2.29448\nscreen\ngps 48.9 2.3\nscreen\nappbar 1\nscreen\nback\nappbar 2\nscreen\n");
            var screens = shown.Split("[screen] ");
            Assert.StartsWith("/MyPosition.xaml", screens[1]);
            Assert.Contains("tbStatutValue: " + GeoTagRes.OK + "\n", screens[1]);
            Assert.Contains("tbLatValue: 48.85837", screens[1]);
            Assert.Contains("tbLongValue: 2.29448", screens[1]);
            Assert.Contains("Map mapPosition: center 48.85837, 2.29448 zoom 12 pushpins (48.85837, 2.29448)\n", screens[1]);
            Assert.Contains("Map mapPosition: center 48.9, 2.3 zoom 12 pushpins (48.9, 2.3)\n", screens[2]);
            Assert.StartsWith("/SendGeoTag.xaml", screens[3]);
            Assert.StartsWith("/Home.xaml", screens[4]);
            // The last fix is stored with five decimals, so 48.9 becomes "48.90000" and 2.3
            // becomes "2.30000", while the map shows both as they came.
            Assert.Equal("48.90000", Phone.Settings["LatitudeSetting"]);
            Assert.Equal("2.30000", Phone.Settings["LongitudeSetting"]);
            Assert.Single(GeoCoordinateWatcher.Watchers);
        }

        [Fact]
        public void LocationStatusBranches()
        {
            Phone.WithConsent();
            var off = Phone.Start("tap btMyPosition\ngps 48.85837 2.29448\ngps off\nscreen\n");
            Assert.Contains("tbStatutValue: " + GeoTagRes.notOK, off);
            Assert.Contains("tbStatutValue2: " + GeoTagRes.geolocNotActivatedStatus, off);
            Assert.Contains("zoom 1 ", off);

            Phone.WithConsent();
            // A fix received on Home, without opening My position, is also stored by the time the
            // app is left.
            Phone.Start("gps 48.85837 2.29448\nback\n");
            Assert.Equal("48.85837", Phone.Settings["LatitudeSetting"]);
            Assert.Equal("2.29448", Phone.Settings["LongitudeSetting"]);

            Phone.New();
            var refused = Phone.Start("cancel\ntap btMyPosition\ngps 48.85837 2.29448\nscreen\n");
            Assert.Contains("tbStatutValue: " + GeoTagRes.notOK, refused);
            Assert.Contains("Map mapPosition: center none zoom 1 pushpins\n", refused);
            // With consent refused, the fix received on the page is never written to the settings.
            Assert.False(Phone.Settings.Contains("LatitudeSetting"));
        }
    }
}
