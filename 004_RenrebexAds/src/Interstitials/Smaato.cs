/*
 * Wraps the SOMA interstitial control as an Interstitial provider, with every step guarded by
 * InterstitialLock. Initialize builds the ad, wires its events and starts a load. ShowInterstitial
 * displays the ad, then finds the open popup, paints its grid black and hooks back-press handling.
 * The popup closing or a back press ends the display, and Clean detaches everything and drops the
 * ad.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using Renrebex.WinUtils.Utils;
using SOMAWP81;
using Windows.UI;
using Windows.UI.Xaml.Controls.Primitives;
using Windows.UI.Xaml.Media;

namespace Renrebex.Ads.Interstitials
{
    [XmlType(TypeName = "Smaato", Namespace = "Renrebex.WP8.Ads.Interstitials")]
    public class Smaato : Interstitial
    {
        private SomaInterstitialAd interstitialAd;

        public override InterstitialType InterstitialType
        {
            get
            {
                return Interstitials.InterstitialType.Smaato;
            }
        }

        public override void Initialize()
        {
            lock (InterstitialLock)
            {
                interstitialAd = new SomaInterstitialAd();

                int pubId;
                // If AppId or SecondaryId is not an integer, TryParse fails. For example, "abc"
                // yields false and leaves the id at 0.
                var pubIdParse = Int32.TryParse(AppId, out pubId);

                int adSpaceId;
                var adspaceIdParse = Int32.TryParse(SecondaryId, out adSpaceId);

                // A single unparsable id, or ShowTestAds, switches both ids to 0 and turns on
                // ShowErrors. Both ids are reset together and never only one.
                if (!pubIdParse || !adspaceIdParse || ShowTestAds)
                {
                    pubId = 0;
                    adSpaceId = 0;
                    interstitialAd.ShowErrors = true;
                    WriteLog(string.Format("{0} - in test mode", Name));
                }

                interstitialAd.Pub = pubId;
                interstitialAd.Adspace = adSpaceId;
                //Do not use device geolocation
                interstitialAd.LocationUseOK = false;
                interstitialAd.FormatStrict = true;

                interstitialAd.NewAdAvailable += InterstitialAd_NewAdAvailable;
                interstitialAd.AdError += InterstitialAd_AdError;
                interstitialAd.AdClick += InterstitialAd_AdClick;
                // Initialized is set before LoadInterstitial runs, so ShowInterstitial accepts
                // calls from this point on.
                Initialized = true;
                interstitialAd.LoadInterstitial();
            }
        }

        public override void ShowInterstitial()
        {
            lock (InterstitialLock)
            {
                if (Initialized && interstitialAd != null)
                {
                    interstitialAd.ShowInterstitial();

                    // Subscribed once per show; removed by the back-press handler, when the popup closes or on Clean.
                    Renrebex.Navigation.NavigationManager.BackPressed -= NavigationManager_BackPressed;
                    Renrebex.Navigation.NavigationManager.BackPressed += NavigationManager_BackPressed;
                    ThreadingExtensions.EnsureUiThread();

                    var openPopups = VisualTreeHelper.GetOpenPopups(Windows.UI.Xaml.Window.Current);
                    // The first open popup on the current window is treated as the one holding the
                    // ad.
                    var mainPopup = openPopups.ElementAt(0);

                    // The check matches the exact type, so a subclass of AdViewer or any other
                    // content is left unstyled.
                    if (mainPopup.Child.GetType() == typeof(AdViewer))
                    {
                        var _smaatoAdViewer = (AdViewer)mainPopup.Child;

                        if (_smaatoAdViewer.Content.GetType() == typeof(Windows.UI.Xaml.Controls.Grid))
                        {
                            var grid = (Windows.UI.Xaml.Controls.Grid)_smaatoAdViewer.Content;
                            grid.Background = new SolidColorBrush(Colors.Black);
                        }

                    }

                    // On close, the back-press hook is removed so later presses navigate normally,
                    // and then listeners are told that the ad closed.
                    mainPopup.Closed += (s, e) =>
                    {
                        Renrebex.Navigation.NavigationManager.BackPressed -= NavigationManager_BackPressed;
                        OnAdClosed();
                    };
                }
            }
        }

        /// <summary>
        /// Setting cancel to true stops the back navigation, and the ad is closed instead. The
        /// handler unsubscribes itself first, so only one press is consumed.
        /// </summary>
        private void NavigationManager_BackPressed(ref bool cancel)
        {
            lock (InterstitialLock)
            {
                Renrebex.Navigation.NavigationManager.BackPressed -= NavigationManager_BackPressed;
                cancel = true;
                interstitialAd.CloseInterstitial();
            }
        }

        /// <summary>
        /// After Clean, interstitialAd is null, so ShowInterstitial skips its work until Initialize
        /// runs again.
        /// </summary>
        public override void Clean()
        {
            lock (InterstitialLock)
            {
                interstitialAd.NewAdAvailable -= InterstitialAd_NewAdAvailable;
                interstitialAd.AdError -= InterstitialAd_AdError;
                interstitialAd.AdClick -= InterstitialAd_AdClick;
                Renrebex.Navigation.NavigationManager.BackPressed -= NavigationManager_BackPressed;
                interstitialAd = null;
            }
            base.Clean();
        }

        private void InterstitialAd_AdClick(object sender, System.EventArgs e)
        {
            OnAdEngaged();
        }

        private void InterstitialAd_NewAdAvailable(object sender, System.EventArgs e)
        {
            // The ready flag is set before OnAdRecieved, so handlers of that event already see the
            // ad as ready.
            InterstitialReady = true;
            OnAdRecieved();
        }

        private void InterstitialAd_AdError(object sender, string ErrorCode, string ErrorDescription)
        {
            // The SDK's code and description are folded into one message together with the
            // provider name.
            OnAdError(string.Format("Failed to load {0} interstitial ad: Code={1}, Description={2}", Name, ErrorCode, ErrorDescription));
        }
    }
}
