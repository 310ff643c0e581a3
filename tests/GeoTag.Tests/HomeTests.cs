/*
 * Checks the home page and the first start. Trial and full version show different buttons. The
 * location consent prompt is asked only on a first start, and its answer is stored. Buying opens
 * the store without changing the license, and the policy page leads back home.
 */
using Xunit;

namespace GeoTag.Tests
{
    public class HomeTests
    {
        [Fact]
        public void StartInTrialShowsBuyAndLeavesWithBack()
        {
            Phone.WithConsent();
            // back on the home page ends the run, and the output closes with [exit].
            var shown = Phone.Start("screen\nback\n");
            Assert.Contains("[screen] /Home.xaml", shown);
            Assert.Contains("Button btBuyApplication", shown);
            Assert.DoesNotContain("btAdvSend", shown);
            Assert.DoesNotContain("btSocial", shown);
            Assert.DoesNotContain("btMail", shown);
            Assert.EndsWith("[exit]\n", shown);
        }

        [Fact]
        public void FullVersionShowsTheFullButtonsInsteadOfBuy()
        {
            Phone.WithConsent();
            var shown = Phone.Start("screen\n", fullVersion: true);
            Assert.Contains("Button btAdvSend", shown);
            Assert.Contains("Button btSocial", shown);
            Assert.Contains("Button btMail", shown);
            Assert.DoesNotContain("btBuyApplication", shown);
        }

        [Fact]
        public void ConsentIsAskedOnceAndStored()
        {
            Phone.New();
            Assert.Contains("[message] " + GeoTagRes.geoLocAuthorisationMsgTitle + ": " + GeoTagRes.geoLocAuthorisationMsg, Phone.Start("ok\nback\n"));
            // A second start on the same settings must not ask for consent again.
            Assert.DoesNotContain(GeoTagRes.geoLocAuthorisationMsg, Phone.Start("back\n"));
            Assert.Equal(true, Phone.Settings["AutorisationSetting"]);
        }

        [Fact]
        public void RefusedConsentIsNotAskedAgainAndFindMeSaysSo()
        {
            Phone.New();
            // Refusing stores false, and My position then reports location as not OK and not
            // activated.
            Phone.Start("cancel\n");
            var shown = Phone.Start("tap btMyPosition\nscreen\n");
            Assert.DoesNotContain(GeoTagRes.geoLocAuthorisationMsg, shown);
            Assert.Equal(false, Phone.Settings["AutorisationSetting"]);
            Assert.Contains("tbStatutValue: " + GeoTagRes.notOK, shown);
            Assert.Contains("tbStatutValue2: " + GeoTagRes.geolocNotActivatedStatus, shown);
        }

        [Fact]
        public void BuyOpensTheStorePageAndTheAppStaysTrial()
        {
            Phone.WithConsent();
            var shown = Phone.Start("tap btBuyApplication\nscreen\n");
            Assert.Contains("[marketplace] GeoTag", shown);
            // Searching from the marketplace entry checks that the buy button is still shown after
            // the store page, because Start keeps the license on trial.
            Assert.Contains("Button btBuyApplication", shown.Substring(shown.IndexOf("[marketplace]")));
        }

        [Fact]
        public void PolicyShowsThePolicyTextAndGoesHome()
        {
            Phone.WithConsent();
            var shown = Phone.Start("tap hlPolicy\nscreen\nappbar 1\nscreen\n");
            Assert.Contains("[screen] /Policy.xaml", shown);
            Assert.Contains("TextBlock tbPolicy: " + GeoTagRes.policyText, shown);
            // Searching only after the policy screen proves that Home is shown after it, reached
            // through app bar button 1.
            Assert.Contains("[screen] /Home.xaml", shown.Substring(shown.IndexOf("[screen] /Policy.xaml")));
        }
    }
}
