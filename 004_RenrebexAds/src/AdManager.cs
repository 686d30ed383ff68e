using System;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Renrebex.Ads.Banners;
using Renrebex.FunNetwork.Data;
using Renrebex.WinUtils.Log;
using Renrebex.WinUtils.Utils;
using Windows.UI;

namespace Renrebex.Ads
{
    /// <summary>
    /// Owns the banner and interstitial managers and feeds them the ad settings: AdSettings.xml
    /// when they start, then the ad keys of each grid, merged into the settings and saved.
    /// The constructor does nothing, so an instance may be built before the app is up.
    /// </summary>
    public class AdManager
    {
        private const string TAG = "AdManager";

        private readonly AdSettingsLoader settingsLoader = new AdSettingsLoader();
        private AdSettings adSettings;
        private bool managersInitialized;

        public event Action OnAdManagersInitialized;

        public BannerManager BannerManager { get; set; }

        public InterstitialManager InterstitialManager { get; set; }

        /// <summary>
        /// Null unless a debug control is set up; DebugControlLog then writes nowhere.
        /// </summary>
        public DebugControl DebugControl { get; private set; }

        /// <summary>
        /// The app's data (server URLs, app id, version, user agent) that the in-house provider
        /// sends with its ad request.
        /// </summary>
        public AppData AppData { get; set; }

        /// <summary>
        /// Loads the local settings, initializes both managers with them, starts the interstitial
        /// rotation and raises OnAdManagersInitialized, on which the banner rotation starts.
        /// </summary>
        public async Task InitializeAdManagers()
        {
            AdSettings settings = await settingsLoader.LoadLocalSettings();
            if (settings == null)
            {
                Logger.ErrorT(TAG, "No ad settings found, ad managers not initialized");
                return;
            }
            adSettings = settings;
            SetProvidersAdManager(settings);

            if (BannerManager != null)
            {
                BannerManager.Initialize(settings);
            }
            if (InterstitialManager != null)
            {
                InterstitialManager.Initialize(settings);
                InterstitialManager.SetInterstitialsEnabled(true);
            }
            managersInitialized = true;
            DebugControlLog(TAG, "Ad managers initialized", Colors.Yellow);

            if (OnAdManagersInitialized != null)
            {
                OnAdManagersInitialized();
            }
        }

        /// <summary>
        /// Merges the grid's ad keys into the local settings and saves them. The new provider
        /// priorities apply at once; the other values on the next start.
        /// </summary>
        public async void NewGridDataReceived(JObject jsonData)
        {
            try
            {
                AdSettings settings = await settingsLoader.GetSettingsFromJson(jsonData);
                if (settings == null)
                {
                    Logger.ErrorT(TAG, "No ad settings to merge the grid data into");
                    return;
                }
                await settingsLoader.SaveLocalSettings(settings);

                // Before InitializeAdManagers has run, the managers get the saved file from it.
                adSettings = settings;
                if (managersInitialized)
                {
                    if (BannerManager != null)
                    {
                        BannerManager.ProviderList = settings.BannerProviderPriority;
                    }
                    if (InterstitialManager != null)
                    {
                        InterstitialManager.ProviderList = settings.InterstitialProviderPriority;
                    }
                }
                DebugControlLog(TAG, "Grid ad settings applied", Colors.Yellow);
            }
            catch (Exception e)
            {
                Logger.ErrorT(TAG, "Unable to apply grid ad settings", e);
            }
        }

        public void DisableAdManagers()
        {
            if (BannerManager != null)
            {
                BannerManager.DisableBannerManager();
            }
            if (InterstitialManager != null)
            {
                InterstitialManager.SetInterstitialsEnabled(false);
            }
        }

        public async void SavePreviousInterstitialShown(DateTime shown)
        {
            if (adSettings == null)
            {
                return;
            }
            adSettings.PreviousInterstitialTicks = shown.Ticks;
            try
            {
                await settingsLoader.SaveLocalSettings(adSettings);
            }
            catch (Exception e)
            {
                Logger.ErrorT(TAG, "Unable to save ad settings", e);
            }
        }

        public void DebugControlLog(string tag, string msg)
        {
            if (DebugControl != null)
            {
                ThreadingExtensions.CallOnUI(() => DebugControl.Log(tag, msg));
            }
        }

        public void DebugControlLog(string tag, string msg, Color color)
        {
            if (DebugControl != null)
            {
                ThreadingExtensions.CallOnUI(() => DebugControl.Log(tag, msg, color));
            }
        }

        /// <summary>
        /// Providers read from XML are built without a manager; the in-house one needs it for
        /// AppData.
        /// </summary>
        private void SetProvidersAdManager(AdSettings settings)
        {
            if (settings.BannerProvidersConfig == null)
            {
                return;
            }
            foreach (object provider in settings.BannerProvidersConfig)
            {
                Banner banner = provider as Banner;
                if (banner != null)
                {
                    banner.AdManager = this;
                }
            }
        }
    }
}
