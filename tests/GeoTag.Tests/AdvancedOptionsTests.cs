/*
 * Checks the Advanced options page. Choices made there are written to the isolated settings and
 * shown again on the next start. Favourite slots are filled by picking a contact and emptied only
 * after a confirmed hold, and holding an empty slot reports that no contact was found.
 */
using Xunit;

namespace GeoTag.Tests
{
    public class AdvancedOptionsTests
    {
        static readonly string TrialNotice = "[message] " + GeoTagRes.trialVersionMsgTitle + ": " + GeoTagRes.trialVersionMsg;

        [Fact]
        public void OptionsAreStoredAndShownOnTheNextStart()
        {
            Phone.New();
            var shown = Phone.Start("cancel\ntap btAdv\ntype tbMessage Je suis ici\ncheck rbLatLong\nuncheck cbSignature\ncheck tsAutorisation\nback\nscreen\n");
            // Searching from index 1 passes over a message at position 0, so the first message
            // after it must be the trial notice.
            Assert.StartsWith(TrialNotice, shown.Substring(shown.IndexOf("[message]", 1)));
            Assert.Contains("[screen] /Home.xaml", shown);
            Assert.Equal("Je suis ici", Phone.Settings["MessageSetting"]);
            Assert.Equal(true, Phone.Settings["rbLatLongSetting"]);
            Assert.Equal(false, Phone.Settings["rbBingSetting"]);
            Assert.Equal(false, Phone.Settings["cbSignatureSetting"]);
            Assert.Equal(true, Phone.Settings["AutorisationSetting"]);

            // A new start on the same settings must put the stored choices back into the page's
            // controls.
            shown = Phone.Start("tap btAdv\nscreen\n");
            Assert.Contains("ToggleSwitch tsAutorisation: " + GeoTagRes.authoriseGeoLoc + " [checked]", shown);
            Assert.Contains("TextBox tbMessage: Je suis ici\n", shown);
            Assert.Contains("RadioButton rbBing: " + GeoTagRes.addBing + " [unchecked]", shown);
            Assert.Contains("RadioButton rbLatLong: " + GeoTagRes.addLatLong + " [checked]", shown);
            Assert.Contains("CheckBox cbSignature: " + GeoTagRes.addSignature + " [unchecked]", shown);
        }

        [Fact]
        public void FavouriteSlotRules()
        {
            Phone.WithConsent();
            var shown = Phone.Start("tap btAdv\ntap contact1\npick 0601020304 Alice\nback\ntap btAdv\nback\ntap btAdv\nscreen\nhold contact2\n");
            // Split returns one more piece than there are matches, so Length - 1 counts the trial
            // notices shown in this run, and four are expected.
            Assert.Equal(4, shown.Split(TrialNotice).Length - 1);
            Assert.Contains("Button contact1: Alice\n0601020304\n", shown);
            Assert.EndsWith("[message] " + GeoTagRes.noContactFound + "\n[exit]\n", shown);
            Assert.Equal("0601020304", Phone.Settings["Contact1NumberSetting"]);
            Assert.Equal(true, Phone.Settings["Contact1SelectedSetting"]);

            // The first hold is cancelled and must leave the slot as it was. Only the second hold,
            // answered ok, empties the number and clears the selected flag.
            shown = Phone.Start("tap btAdv\nscreen\nhold contact1\ncancel\nhold contact1\nok\nscreen\n");
            // screens[0] is the output before the first screen dump, so screens[1] and screens[2]
            // are the page before and after the two holds.
            var screens = shown.Split("[screen] ");
            Assert.Contains("Button contact1: Alice\n0601020304\n", screens[1]);
            Assert.Contains("Button contact1: " + GeoTagRes.addContact + "\n", screens[2]);
            Assert.Equal("", Phone.Settings["Contact1NumberSetting"]);
            Assert.Equal(false, Phone.Settings["Contact1SelectedSetting"]);
        }
    }
}
