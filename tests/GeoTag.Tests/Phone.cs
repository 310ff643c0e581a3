using System.IO;
using System.IO.IsolatedStorage;
using Microsoft.Phone.Marketplace;
using PhoneEmulator;
using Xunit;

// The phone and App keep static state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GeoTag.Tests
{
    /// <summary>Starts GeoTag through the phone stand-in, as the emulator does, and returns what the phone showed.</summary>
    static class Phone
    {
        public static IsolatedStorageSettings Settings => IsolatedStorageSettings.ApplicationSettings;

        /// <summary>A phone on which GeoTag has never run: its isolated store is empty.</summary>
        public static void New()
        {
            Settings.Clear();
            Settings.Save();
        }

        public static string Start(string commands, bool fullVersion = false)
        {
            LicenseInformation.FullVersion = fullVersion;
            var shown = new StringWriter();
            Assert.Equal(0, PhoneHost.Run(typeof(App).Assembly, new StringReader(commands), shown));
            return shown.ToString();
        }

        /// <summary>A new phone whose user gave consent on the first start.</summary>
        public static void WithConsent()
        {
            New();
            Start("ok\n");
        }
    }
}
