/*
 * Wraps one AdManager and drives its banner and interstitial ads for a game screen, with
 * subclasses supplying grid event registration and leaving and re-entering the game screen. Init
 * builds the banner and interstitial managers, subscribes to their events and forwards each banner
 * result and interstitial step to EventTracker as an "ads" event. CreateBanner puts the shared
 * banner control into a caller's panel, and ShowAdBanner and HideAdBanner toggle that panel. Every
 * visible layout change raises BannerLayoutChanged. An IAP purchase tears down the banner and
 * disables the managers, and the IAP flag blocks later Init calls and interstitials.
 */
using System;
using System.Collections.Generic;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Media;
using Newtonsoft.Json.Linq;
using Renrebex.Ads.Model;
using Renrebex.TalkingFriends.Events;
using Renrebex.WinUtils.Log;

namespace Renrebex.Ads
{
    public abstract class GameAdManagerBase
    {
        /// <summary>
        /// Passed to LeaveGameScreen and EnterGameScreen so a subclass can tell that the
        /// interstitial caused the screen change.
        /// </summary>
        protected const String INTERSTITIAL_CALLER_ID = "GameAdManager_Interstitial";
        protected const string TAG = "GameAdManager";

        /// <summary>
        /// Set by Init or OnIapPurchased and never cleared, so once true, ads stay off for the life
        /// of this object.
        /// </summary>
        private Boolean isIAPUser;
        private Boolean isInitialized;

        private AdManager AdManager;
        private Panel bannerContainer;
        /// <summary>
        /// Mirrors the last value from InterstitialReadyEvent; ShowInterstitialIfReady shows
        /// nothing while it is false.
        /// </summary>
        private bool interstitialReady;
        /// <summary>
        /// One-shot permission: AllowNextInterstitial sets it, and the next ShowInterstitialIfReady
        /// call that gets past the IAP check clears it, whether or not an ad is shown.
        /// </summary>
        private bool interstitialAllow;
        private bool interstitialShown;

        // Events.
        public event EventHandler OfflineAdClicked;
        public event EventHandler<BannerLayoutChangedEventArgs> BannerLayoutChanged;

        // Abstract methods.
        protected abstract void RegisterGridEvents();
        protected abstract void UnregisterGridEvents();
        protected abstract void LeaveGameScreen(String callerId);
        protected abstract void EnterGameScreen(String callerId);

        // Properties.
        public bool IsInitialized
        {
            get
            {
                return this.isInitialized;
            }
        }

        protected bool IsIAPUser
        {
            get 
            { 
                return this.isIAPUser;
            }
        }

        /// <summary>
        /// Null until Init has created the BannerManager, and always null for IAP users, so every
        /// caller checks for null first.
        /// </summary>
        protected BannerControl BannerControl
        {
            get 
            {
                if (this.AdManager != null && this.AdManager.BannerManager != null)
                {
                    return this.AdManager.BannerManager.BannerControl;
                }
                return null;
            }
        }

        protected DebugControl AdsDebugControl
        {
            get
            {
                if (this.AdManager != null)
                {
                    return this.AdManager.DebugControl;
                }
                return null;
            }
        }

        /// <summary>
        /// AdManager is created here rather than in Init, so OnGridDataLoaded can forward data
        /// before Init; its banner and interstitial managers stay null until Init.
        /// </summary>
        protected GameAdManagerBase()
        {
            this.AdManager = new AdManager();
        }

        /// <summary>
        /// Only the JSON is passed on; the grid time is not used here.
        /// </summary>
        protected void OnGridDataLoaded(JObject jsonData, DateTime gridDateTime)
        {
            this.AdManager.NewGridDataReceived(jsonData);
        }

        private void BannerManager_OfflineAdClicked(object sender, EventArgs e)
        {
            EventHandler handler = this.OfflineAdClicked;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The flag is only read when ShowInterstitialIfReady runs; nothing is shown automatically
        /// when an ad becomes ready.
        /// </summary>
        private void InterstitialManager_InterstitialReadyEvent(object sender, bool isReady)
        {
            interstitialReady = isReady;
        }

        /// <summary>
        /// Pairs with the LeaveGameScreen call in ShowInterstitialIfReady: closing a shown
        /// interstitial returns the subclass to the game screen.
        /// </summary>
        private void InterstitialManager_InterstitialVisibilityEvent(object sender, Boolean isVisible)
        {
            if (!isVisible)
            {
                EnterGameScreen(INTERSTITIAL_CALLER_ID);
            }
        }

        /// <summary>
        /// An IAP user returns before isInitialized is set, so IsInitialized stays false. A second
        /// call returns without subscribing the handlers twice. When ads are enabled,
        /// offlineBannerUri must not be null, because its OriginalString is read.
        /// </summary>
        public void Init(Boolean isIAPUser, Uri offlineBannerUri)
        {
            this.isIAPUser = isIAPUser;
            if (isIAPUser)
            {
                Logger.DebugT(TAG, "Ads are disabled. AdManager will not initialize.");
                return;
            }

            if (isInitialized)
            {
                Logger.DebugT(TAG, "AdManager already initialized.");
                return;
            }

            // The managers and handlers must be in place before InitializeAdManagers starts them,
            // so no early event is missed.
            this.AdManager.BannerManager = new BannerManager(this.AdManager);
            this.AdManager.BannerManager.OfflineBannerPath = offlineBannerUri.OriginalString;
            this.AdManager.BannerManager.OfflineAdClicked += new EventHandler(BannerManager_OfflineAdClicked);
            this.AdManager.BannerManager.OnBanner += new EventHandler<AdBannerBqArgs>(BannerManager_OnBanner);

            this.AdManager.InterstitialManager = new InterstitialManager(this.AdManager);
            this.AdManager.InterstitialManager.InterstitialReadyEvent += new EventHandler<bool>(InterstitialManager_InterstitialReadyEvent);
            this.AdManager.InterstitialManager.InterstitialVisibilityEvent += new EventHandler<bool>(InterstitialManager_InterstitialVisibilityEvent);
            this.AdManager.InterstitialManager.OnInterstitialRequest += new EventHandler<string>(InterstitialManager_OnInterstitialRequest);
            this.AdManager.InterstitialManager.OnInterstitialLoaded += new EventHandler<string>(InterstitialManager_OnInterstitialLoaded);
            this.AdManager.InterstitialManager.OnInterstitialLoadFail += new EventHandler<string>(InterstitialManager_OnInterstitialLoadFail);
            this.AdManager.InterstitialManager.OnInterstitialShow += new EventHandler<string>(InterstitialManager_OnInterstitialShow);
            this.AdManager.InterstitialManager.OnInterstitialClick += new EventHandler<string>(InterstitialManager_OnInterstitialClick);
            this.AdManager.InterstitialManager.OnInterstitialClose += new EventHandler<string>(InterstitialManager_OnInterstitialClose);
            this.AdManager.InterstitialManager.OnInterstitialFail += new EventHandler(InterstitialManager_OnInterstitialFail);

            // The in-house banner reads the server address and app id from the app's data.
            this.AdManager.AppData = Renrebex.Core.AppContext.Instance.AppData;

            this.AdManager.InitializeAdManagers();
            // Grid events are registered last, after the managers exist to receive new grid data.
            RegisterGridEvents();

            // OnIapPurchased reads this flag to decide whether there is anything to tear down.
            this.isInitialized = true;
        }

        /// <summary>
        /// Maps each known banner status to a tracking string such as FailNoFill to "fail-nofill";
        /// any other status leaves status null and no event is sent.
        /// </summary>
        private void BannerManager_OnBanner(object sender, AdBannerBqArgs args)
        {
            String status = null;
            switch (args.AdBannerBqStatus)
            {
                case AdBannerBqStatus.Ok:
                    status = "ok";
                    break;
                case AdBannerBqStatus.FailNoFill:
                    status = "fail-nofill";
                    break;
                case AdBannerBqStatus.FailTimeout:
                    status = "fail-timeout";
                    break;
                case AdBannerBqStatus.FailOther:
                    status = "fail-other";
                    break;
            }

            if (status != null)
            {
                EventTracker.Instance.AddEvent("ads", "banner", args.Res, status, args.AdProviderName, args.P3, p5: args.P5);
            }
        }

        /// <summary>
        /// This handler and the ones below turn each interstitial step into an "ads" event named
        /// after that step, tagged with the provider name the manager passes.
        /// </summary>
        private void InterstitialManager_OnInterstitialRequest(object sender, String adProvider)
        {
            EventTracker.Instance.AddEvent("ads", "interstitial-request", adProviderName: adProvider);
        }

        private void InterstitialManager_OnInterstitialLoaded(object sender, String adProvider)
        {
            EventTracker.Instance.AddEvent("ads", "interstitial-loaded", adProviderName: adProvider);
        }

        private void InterstitialManager_OnInterstitialLoadFail(object sender, String adProvider)
        {
            EventTracker.Instance.AddEvent("ads", "interstitial-load-fail", adProviderName: adProvider);
        }

        private void InterstitialManager_OnInterstitialShow(object sender, String adProvider)
        {
            EventTracker.Instance.AddEvent("ads", "interstitial-show", adProviderName: adProvider);
        }

        private void InterstitialManager_OnInterstitialClick(object sender, String adProvider)
        {
            EventTracker.Instance.AddEvent("ads", "interstitial-click", adProviderName: adProvider);
        }

        private void InterstitialManager_OnInterstitialClose(object sender, String adProvider)
        {
            EventTracker.Instance.AddEvent("ads", "interstitial-close", adProviderName: adProvider);
        }

        private void InterstitialManager_OnInterstitialFail(object sender, EventArgs e)
        {
            EventTracker.Instance.AddEvent("ads", "interstitial-fail");
        }

        /// <summary>
        /// Typically called at a point where an interstitial would be acceptable; the permission
        /// covers exactly one ShowInterstitialIfReady call.
        /// </summary>
        public void AllowNextInterstitial()
        {
            this.interstitialAllow = true;
        }

        public void ShowInterstitialIfReady()
        {
            if (this.isIAPUser)
            {
                Logger.DebugT(TAG, "User made IAP, not showing interstitial.");
                return;
            }
            if (!interstitialAllow)
            {
                Logger.DebugT(TAG, "Interstitial is not allowed at this time, not showing interstitial.");
                return;
            }
            // The permission is consumed here, before the readiness checks, so a call made while
            // no ad is loaded still uses it up.
            interstitialAllow = false;
            if (this.AdManager.InterstitialManager == null)
            {
                Logger.DebugT(TAG, "InterstitialManager is null, not showing interstitial.");
                return;
            }

            if (interstitialReady && this.AdManager != null && this.AdManager.InterstitialManager != null)
            {
                // The screen is left before showing so the game is paused behind the ad; if
                // ShowInterstitial reports failure, the screen is re-entered at once. Otherwise
                // the visibility handler re-enters it when the ad closes.
                LeaveGameScreen(INTERSTITIAL_CALLER_ID);
                Boolean isShown = this.AdManager.InterstitialManager.ShowInterstitial();
                if (!isShown)
                {
                    EnterGameScreen(INTERSTITIAL_CALLER_ID);
                }
            }
        }

        /// <summary>
        /// Can be called again with a new container: the control is first detached from the old
        /// one. The banner starts collapsed, so ShowAdBanner must be called to make it visible.
        /// </summary>
        public void CreateBanner(Panel bannerContainer, VerticalAlignment bannerVerticalAlignment, Boolean showDebugControl = false)
        {
            if (this.bannerContainer != null && this.BannerControl != null)
            {
                // The shared banner control is removed from the previously stored container first
                // so adding it again below does not give it two parents.
                this.bannerContainer.Children.Remove(this.BannerControl);
            }

            if (!isIAPUser && this.BannerControl != null)
            {
                this.bannerContainer = bannerContainer;
                this.BannerControl.VerticalAlignment = bannerVerticalAlignment;
                bannerContainer.Children.Add(this.BannerControl);
                // Listeners are told of the new container straight away, with visible reported as
                // false.
                bannerContainer.Visibility = Visibility.Collapsed;
                FireBannerLayoutChangedEvent();
            }
        }

        /// <summary>
        /// Hiding first sends listeners a layout event with visible false while the container is
        /// still set. After the field is cleared, FireBannerLayoutChangedEvent returns at once.
        /// </summary>
        public void CleanupBanner()
        {
            if (this.bannerContainer != null && this.BannerControl != null)
            {
                HideAdBanner();
                this.bannerContainer.Children.Remove(this.BannerControl);
            }
            this.bannerContainer = null;
            FireBannerLayoutChangedEvent();
        }

        /// <summary>
        /// Guarded on the current visibility, so repeated calls raise BannerLayoutChanged only on
        /// an actual change; HideAdBanner works the same way.
        /// </summary>
        public void ShowAdBanner()
        {
            if (this.bannerContainer != null && this.bannerContainer.Visibility == Visibility.Collapsed)
            {
                this.bannerContainer.Visibility = Visibility.Visible;
                FireBannerLayoutChangedEvent();
            }
        }

        public void HideAdBanner()
        {
            if (this.bannerContainer != null && this.bannerContainer.Visibility == Visibility.Visible)
            {
                this.bannerContainer.Visibility = Visibility.Collapsed;
                FireBannerLayoutChangedEvent();
            }
        }

        /// <summary>
        /// Only the width is used: the banner keeps a 6.4:1 aspect, so a 640-wide layout gives a
        /// 100-high banner.
        /// </summary>
        public void OnWindowSizeChanged(double layoutWidth, double layoutHeight)
        {
            if (this.BannerControl != null)
            {
                this.BannerControl.BannerWidth = layoutWidth;
                this.BannerControl.BannerHeight = layoutWidth / 6.4;
                FireBannerLayoutChangedEvent();
            }
        }

        /// <summary>
        /// Returns at once if ads are already off. The flag is set even before Init, which makes a
        /// later Init return early.
        /// </summary>
        public void OnIapPurchased(object sender, EventArgs e)
        {
            if (this.isIAPUser)
            {
                return;
            }

            this.isIAPUser = true;
            if (!this.IsInitialized)
            {
                return;
            }

            // The banner is cleaned up before the managers are disabled, so the control is
            // detached while BannerControl can still be reached through BannerManager.
            CleanupBanner();
            DisableAdManagers();
        }

        /// <summary>
        /// Nothing is raised while no container is stored. If the banner control is missing,
        /// listeners get visible false with width and height 0.
        /// </summary>
        private void FireBannerLayoutChangedEvent()
        {
            if (this.bannerContainer == null)
            {
                return;
            }

            // Copying the handler to a local keeps it from changing between the null check and the
            // call.
            EventHandler<BannerLayoutChangedEventArgs> handler = this.BannerLayoutChanged;
            if (handler != null)
            {
                Boolean visible = false;
                double bannerWidth = 0;
                double bannerHeight = 0;
                if (this.BannerControl != null)
                {
                    visible = this.bannerContainer.Visibility == Visibility.Visible;
                    bannerWidth = this.BannerControl.BannerWidth;
                    bannerHeight = this.BannerControl.BannerHeight;
                }
                handler.Invoke(this, new BannerLayoutChangedEventArgs(visible, bannerWidth, bannerHeight));
            }
        }

        /// <summary>
        /// Only the ready and visibility handlers are detached here; removing with a new delegate
        /// works because delegates with the same target and method compare equal. The tracking
        /// handlers stay attached.
        /// </summary>
        private void DisableAdManagers()
        {
            UnregisterGridEvents();
            if (this.AdManager.InterstitialManager != null)
            {
                this.AdManager.InterstitialManager.InterstitialReadyEvent -= new EventHandler<bool>(InterstitialManager_InterstitialReadyEvent);
                this.AdManager.InterstitialManager.InterstitialVisibilityEvent -= new EventHandler<bool>(InterstitialManager_InterstitialVisibilityEvent);
            }
            if (this.AdManager != null)
            {
                this.AdManager.DisableAdManagers();
            }
        }
    }

    /// <summary>
    /// Carries a snapshot of the banner's visibility and size; the private setters keep it fixed
    /// after construction.
    /// </summary>
    public class BannerLayoutChangedEventArgs : EventArgs
    {
        public Boolean Visible { get; private set; }
        public double BannerWidth { get; private set; }
        public double BannerHeight { get; private set; }

        /// <summary>
        /// Protected internal, so only code in this assembly or derived types can build these
        /// arguments.
        /// </summary>
        protected internal BannerLayoutChangedEventArgs(Boolean visible, double bannerWidth, double bannerHeight)
        {
            Visible = visible;
            BannerWidth = bannerWidth;
            BannerHeight = bannerHeight;
        }
    }
}
