/*
 * Checks the send SMS page. It covers the body layout for each position format and picking a
 * recipient. It also covers the messages shown when there is no fix or no recipient.
 */
using Xunit;

namespace GeoTag.Tests
{
    public class SendSmsTests
    {
        /// <summary>
        /// The Bing link follows the message text on a new line, after a space.
        /// </summary>
        const string Link = "\n http://bing.com/maps/?where1=48.85837%202.29448";

        [Fact]
        public void SendsTheMessageWithTheBingLinkAndSignature()
        {
            Phone.WithConsent();
            var shown = Phone.Start("tap btSend\ngps 48.85837 2.29448\ntype recipientValue 0601020304\ntype tbMessageValue Je suis ici\ncheck rbBing\nappbar 1\nappbar 2\nscreen\n");
            Assert.Contains("[sms] to: 0601020304\nbody:\nJe suis ici" + Link + "\n" + GeoTagRes.signature + "\n[screen] /Home.xaml", shown);
        }

        [Fact]
        public void FormatsRecipientPickerAndErrors()
        {
            Phone.WithConsent();
            var latLong = "\n" + GeoTagRes.latitude + "48.85837\n" + GeoTagRes.longitude + "2.29448";
            // The first send fails for lack of a fix and the second for lack of a recipient. Only
            // the last two sends go out, so splitting on the SMS marker gives three parts.
            var shown = Phone.Start("tap btSend\nappbar 1\ngps 48.85837 2.29448\nappbar 1\n"
                + "hold recipientValue\npick 0611223344 Alice\nhold recipientValue\ncancel\ntype tbMessageValue Ici\n"
                + "check rbLatLong\nappbar 1\nuncheck rbLatLong\nappbar 1\n");
            var parts = shown.Split("[sms] ");
            Assert.Equal(3, parts.Length);
            Assert.Contains("[message] " + GeoTagRes.geoLocImpossibleMsgTitle + ": " + GeoTagRes.geolocNotAvailableStatus + "\n[message] " + GeoTagRes.noRecipientMsg + "\n", parts[0]);
            Assert.Equal("to: 0611223344\nbody:\nIci" + latLong + "\n" + GeoTagRes.signature + "\n", parts[1]);
            // After rbLatLong is unchecked, the second SMS keeps the latitude and longitude lines
            // and adds the Bing link after them.
            Assert.Equal("to: 0611223344\nbody:\nIci" + latLong + Link + "\n" + GeoTagRes.signature + "\n[exit]\n", parts[2]);
        }
    }
}
