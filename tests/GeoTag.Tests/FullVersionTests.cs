/*
 * Checks the buttons that only the full version shows: texting every favourite, mail and social
 * sharing. Each carries the stored message, the chosen position format and, when selected, the
 * signature. The tests also cover the rules for a missing fix, withdrawn authorisation and no
 * favourites.
 */
using Xunit;

namespace GeoTag.Tests
{
    public class FullVersionTests
    {
        const string Fix = "gps 48.85837 2.29448\n";
        const string Link = "http://bing.com/maps/?where1=48.85837%202.29448";
        /// <summary>
        /// %20 is the encoded space between latitude and longitude. With no position both numbers
        /// are empty, so only the space is left.
        /// </summary>
        const string NoPositionLink = "http://bing.com/maps/?where1=%20";
        static readonly string LatLong = GeoTagRes.latitude + "48.85837\n" + GeoTagRes.longitude + "2.29448";

        /// <summary>Consent given, favourites 1 and 3 set and the message "Je suis ici" stored on the Advanced options page.</summary>
        static void Favourites(string options = "")
        {
            Phone.WithConsent();
            // Slot 2 stays empty, so the SMS recipients are the numbers of slots 1 and 3, each
            // followed by a semicolon.
            Phone.Start("tap btAdv\ntap contact1\npick 0601020304 Alice\ntap contact3\npick 0611223344 Bob\ntype tbMessage Je suis ici\n" + options, fullVersion: true);
        }

        [Fact]
        public void AdvancedSendTextsEveryFavourite()
        {
            Favourites("check rbLatLong\nuncheck cbSignature\ncheck cbSignature\n");
            var shown = Phone.Start(Fix + "tap btAdvSend\n", fullVersion: true);
            // With rbLatLong checked, the body carries the latitude and longitude lines instead of
            // a link.
            Assert.Contains("[sms] to: 0601020304;0611223344;\nbody:\nJe suis ici\n" + LatLong + "\n" + GeoTagRes.signature + "\n", shown);
        }

        [Fact]
        public void AdvancedSendRules()
        {
            // rbBing is checked last, so the SMS carries the Bing link after a space. cbSignature
            // is left alone here, and the exact outputs below show no signature line.
            Favourites("check rbLatLong\ncheck rbBing\n");
            var impossible = "[message] " + GeoTagRes.geoLocImpossibleMsgTitle + ": " + GeoTagRes.geoLocImpossibleMsg + "\n";
            // There is no fix and nothing stored, so answering ok to the warning sends the SMS
            // with an empty link.
            var noPosition = Phone.Start("tap btAdvSend\nok\n", fullVersion: true);
            Assert.Equal(impossible + "[sms] to: 0601020304;0611223344;\nbody:\nJe suis ici\n " + NoPositionLink + "\n[exit]\n", noPosition);

            Phone.Start(Fix + "back\n", fullVersion: true);
            // The previous run stored a fix, but this run gets none. Cancel on the first warning
            // sends nothing, and ok on the second sends the link of the stored position.
            var noFix = Phone.Start("tap btAdvSend\ncancel\ntap btAdvSend\nok\n", fullVersion: true);
            Assert.Equal(impossible + impossible + "[sms] to: 0601020304;0611223344;\nbody:\nJe suis ici\n " + Link + "\n[exit]\n", noFix);

            // Turning authorisation off on the options page blocks the send even when a fix
            // arrives.
            Phone.Start("tap btAdv\nuncheck tsAutorisation\n", fullVersion: true);
            var notAuthorized = Phone.Start(Fix + "tap btAdvSend\n", fullVersion: true);
            Assert.Contains("[message] " + GeoTagRes.geolocNotAuthorizedMsgTitle + ": " + GeoTagRes.geolocNotAuthorizedMsg, notAuthorized);
            Assert.DoesNotContain("[sms]", notAuthorized);

            // WithConsent clears the settings, so no favourite is left and nothing is texted.
            Phone.WithConsent();
            Assert.DoesNotContain("[sms]", Phone.Start(Fix + "tap btAdvSend\n", fullVersion: true));
        }

        [Fact]
        public void MailSendsTheMessageLinkAndSignature()
        {
            Favourites("uncheck cbSignature\ncheck cbSignature\n");
            var noPosition = Phone.Start("tap btMail\nok\n", fullVersion: true);
            // Mail puts the link on its own line, without the leading space that the SMS body
            // uses.
            Assert.Contains("[mail] subject: " + GeoTagRes.mailSubject + "\nbody:\nJe suis ici\n" + NoPositionLink + "\n", noPosition);
            var shown = Phone.Start(Fix + "tap btMail\n", fullVersion: true);
            Assert.Contains("[mail] subject: " + GeoTagRes.mailSubject + "\nbody:\nJe suis ici\n" + Link + "\n" + GeoTagRes.signature + "\n", shown);
        }

        [Fact]
        public void SocialSharesTheMessageAndLink()
        {
            Favourites("uncheck cbSignature\ncheck cbSignature\n");
            Assert.Contains("\nlink: " + NoPositionLink + "\n", Phone.Start("tap btSocial\nok\n", fullVersion: true));
            var shown = Phone.Start(Fix + "tap btSocial\n", fullVersion: true);
            // The social share puts the signature inside the message and the link in a separate
            // field.
            Assert.Contains("[share] title: " + GeoTagRes.socialTitle + "\nmessage:\nJe suis ici\n" + GeoTagRes.signature + "\nlink: " + Link + "\n", shown);
        }
    }
}
