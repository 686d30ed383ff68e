/*
 * Tests AdSettingsLoader against the shipped AdSettings.xml. xUnit makes a new instance for each
 * test, so the constructor points the static StorageManager.Current at a TestStorage whose install
 * folder is the test assembly's folder and whose local folder is a fresh temporary directory, and
 * Dispose deletes that directory. The tests load the shipped settings, merge grid JSON into them,
 * save and load again, and check that the shipped priorities name configured providers. Joining
 * the StorageManager collection keeps xUnit from running these in parallel with other tests in
 * that collection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Renrebex.Ads;
using Renrebex.Ads.Banners;
using Renrebex.Ads.Model;
using Renrebex.WinUtils;
using Xunit;

namespace Renrebex.Tests.Ads
{
    /// <summary>
    /// AdSettings.xml as shipped with 004 (copied next to the test assembly, the install folder
    /// here) and a fresh local folder per test.
    /// </summary>
    [Collection("StorageManager")]
    public class AdSettingsLoaderTests : IDisposable
    {
        private readonly string localPath;

        public AdSettingsLoaderTests()
        {
            localPath = Path.Combine(Path.GetTempPath(), "adsettings-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(localPath);
            StorageManager.Current = new TestStorage(AppContext.BaseDirectory, localPath);
        }

        public void Dispose()
        {
            Directory.Delete(localPath, true);
        }

        [Fact]
        public async Task ShippedSettings_MergedWithGridAdKeys_SavedAndReadBack()
        {
            var loader = new AdSettingsLoader();
            // With the local folder still empty, these settings can only come from the shipped
            // file in the install folder.
            AdSettings shipped = await loader.LoadLocalSettings();
            Assert.NotNull(shipped);

            // adProviderPriority maps to the banner priority and fullPageAdProviders to the
            // interstitial priority; adFullScreenTimeSpan is 0 here and is expected to leave the
            // shipped value.
            JObject grid = JObject.Parse(@"{""adProviderPriority"":[""Smaato"",""O7AdProvider""],
                ""fullPageAdProviders"":[], ""adFullScreenTimeSpan"":0, ""adLoadTimeout"":7,
                ""adRefreshInterval"":45, ""adsAgeGateOptIn"":true, ""clientCountryCode"":""SI""}");
            AdSettings merged = await loader.GetSettingsFromJson(grid);

            Assert.Equal(new[] { "Smaato", "O7AdProvider" }, merged.BannerProviderPriority);
            // An empty array still replaces the shipped interstitial list.
            Assert.Empty(merged.InterstitialProviderPriority);
            Assert.Equal(shipped.AdFullScreenTimeSpan, merged.AdFullScreenTimeSpan);
            Assert.Equal(7, merged.AdLoadTimeout);
            Assert.Equal(45, merged.AdRefreshInterval);
            Assert.True(merged.AdsAgeGateOptIn);
            Assert.Equal("SI", merged.ClientCountryCode);

            // Only the ticks are set; PreviousInterstitialDateTime read back after the save must
            // give the same instant, so the ticks survive the file round trip.
            merged.PreviousInterstitialTicks = new DateTime(2020, 1, 2, 3, 4, 5).Ticks;
            await loader.SaveLocalSettings(merged);
            AdSettings saved = await loader.LoadLocalSettings();

            Assert.Equal(merged.BannerProviderPriority, saved.BannerProviderPriority);
            Assert.Empty(saved.InterstitialProviderPriority);
            Assert.Equal(7, saved.AdLoadTimeout);
            Assert.Equal("SI", saved.ClientCountryCode);
            Assert.Equal(new DateTime(2020, 1, 2, 3, 4, 5), saved.PreviousInterstitialDateTime);
            // Comparing the sequence of provider types shows that the save keeps every configured
            // provider, in order, although only priorities and plain values came from the grid.
            Assert.Equal(shipped.BannerProvidersConfig.Select(p => p.GetType()), saved.BannerProvidersConfig.Select(p => p.GetType()));
        }

        [Fact]
        public async Task SavingShorterSettingsOverASavedFile_ReadsBackTheNewOnes()
        {
            var loader = new AdSettingsLoader();
            AdSettings settings = await loader.LoadLocalSettings();
            settings.AdLoadTimeout = 33;
            settings.ClientCountryCode = "a long country code that the next save drops";
            await loader.SaveLocalSettings(settings);

            // Clearing the long string makes the second save shorter than the first, so any bytes
            // left past its end would spoil the file read next.
            settings.ClientCountryCode = null;
            await loader.SaveLocalSettings(settings);

            AdSettings saved = await loader.LoadLocalSettings();
            Assert.Equal(33, saved.AdLoadTimeout);
            // A null country code must come back as null, not as the earlier string.
            Assert.Null(saved.ClientCountryCode);
        }

        [Fact]
        public async Task GridWithoutAdKeysKeepsFileValues_AndNoSettingsFileIgnoresTheGrid()
        {
            var loader = new AdSettingsLoader();
            AdSettings shipped = await loader.LoadLocalSettings();

            // Here adProviderPriority is a string rather than an array and adLoadTimeout is
            // negative; the test expects both to be ignored and every checked value to stay as in
            // the file.
            AdSettings merged = await loader.GetSettingsFromJson(JObject.Parse(@"{""adProviderPriority"":""Smaato"",""adLoadTimeout"":-1}"));
            Assert.Equal(shipped.BannerProviderPriority, merged.BannerProviderPriority);
            Assert.Equal(shipped.InterstitialProviderPriority, merged.InterstitialProviderPriority);
            Assert.Equal(shipped.AdLoadTimeout, merged.AdLoadTimeout);
            Assert.Equal(shipped.AdRefreshInterval, merged.AdRefreshInterval);

            string emptyInstall = Path.Combine(localPath, "install");
            Directory.CreateDirectory(emptyInstall);
            // Both folders now point at an empty directory, so no settings file exists anywhere
            // and GetSettingsFromJson must return null rather than build settings from the grid
            // alone.
            StorageManager.Current = new TestStorage(emptyInstall, emptyInstall);
            Assert.Null(await loader.GetSettingsFromJson(JObject.Parse(@"{""adLoadTimeout"":7}")));
        }

        /// <summary>
        /// The managers pick providers by matching priority names to provider Names (the
        /// BannerType / InterstitialType member names), ignoring case.
        /// </summary>
        [Fact]
        public async Task ShippedPriorities_NameConfiguredProviders()
        {
            AdSettings shipped = await new AdSettingsLoader().LoadLocalSettings();

            AssertEachNamesOneProvider(shipped.BannerProviderPriority, shipped.BannerProvidersConfig);
            AssertEachNamesOneProvider(shipped.InterstitialProviderPriority, shipped.InterstitialProvidersConfig);
            // The sorted name lists must match, so there is one configured banner for each
            // BannerType member and no banner with another name.
            Assert.Equal(Enum.GetNames(typeof(BannerType)).OrderBy(n => n),
                shipped.BannerProvidersConfig.Cast<Banner>().Select(b => b.Name).OrderBy(n => n));
            // The shipped file configures exactly one interstitial provider, of the Smaato
            // interstitial type.
            Assert.IsType<Renrebex.Ads.Interstitials.Smaato>(Assert.Single(shipped.InterstitialProvidersConfig));
        }

        private static void AssertEachNamesOneProvider(List<string> priority, List<object> providers)
        {
            // An empty priority list would let the loop below pass with no checks, so it is
            // rejected first.
            Assert.NotEmpty(priority);
            foreach (string name in priority)
            {
                // Single with a predicate fails on zero or several matches, so a priority name
                // with no provider, or one shared by two providers, fails the test.
                Assert.Single(providers, p => ((IProvider)p).Name.Equals(name, StringComparison.OrdinalIgnoreCase));
            }
        }
    }
}
