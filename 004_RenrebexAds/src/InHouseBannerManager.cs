/*
 * Runs one in-house banner slot for an AdManager. RequestAd creates an O7AdProvider as the pending
 * instance and subscribes to its results. On the UI thread it asks that instance for a UI element,
 * which goes first to the owned BannerControl and then to OnNewElement subscribers. When the
 * provider reports an ad, the pending instance becomes the active one, BannerControl and
 * OnAdReceived listeners are told, and the control learns whether an offline banner is showing.
 * Initialize is meant to run once to set the ad label's region, and changes to the two instances
 * are raised as PropertyChanged on the UI thread.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Windows.UI;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Renrebex.Ads.Banners;
using Renrebex.Ads.Model;
using Renrebex.WinUtils;
using Renrebex.WinUtils.Log;
using Utils = Renrebex.WinUtils.Utils;

namespace Renrebex.Ads
{
    public class InHouseBannerManager : INotifyPropertyChanged
    {
        private static readonly string TAG = "InHouseBannerManager";
        private static readonly string SHORT_TAG = "InHouBnMng";

        private const int DEFAULT_AD_LOAD_TIMEOUT = 10;
        internal const int TEST_FALLBACK_INTERVAL = 5;

        private AdManager adManager;
        /** Check if initialized */
        protected bool isInitialized = false;
        private bool testMode;

        /* Flag that stores if interstitial event is set */
        private bool interstitialEventSet;
        private bool showBannerAfterInterstitial;
        /// <summary>
        /// activeInstance is the banner whose ad was last accepted, and tempInstance is the one
        /// most recently requested. Assigning them through their properties also raises the
        /// matching name notification.
        /// </summary>
        private Banner activeInstance, tempInstance;

        private BannerControl bannerControl;
        public string OfflineBannerPath = null;


        /// <summary>
        /// The setter raises PropertyChanged for ActiveInstanceName rather than for this property,
        /// so bindings must target the name property to see changes.
        /// </summary>
        private Banner ActiveInstance
        {
            get { return activeInstance; }
            set
            {
                activeInstance = value;
                NotifyPropertyChanged("ActiveInstanceName");
            }
        }

        private Banner TempInstance
        {
            get { return tempInstance; }
            set
            {
                tempInstance = value;
                NotifyPropertyChanged("TempInstanceName");
            }
        }

        public AdManager AdManager
        {
            get { return adManager; }
        }

        /// <summary>
        /// Gives an empty string instead of null when no banner is active, so a bound label shows
        /// blank text.
        /// </summary>
        public String ActiveInstanceName
        {
            get
            {
                if (ActiveInstance == null)
                    return string.Empty;
                return ActiveInstance.Name;
            }
        }

        public String TempInstanceName
        {
            get
            {
                if (TempInstance == null)
                    return string.Empty;
                return TempInstance.Name;
            }
        }

        public BannerControl BannerControl
        {
            get { return bannerControl; }
            set { bannerControl = value; }
        }

        public bool TestMode
        {
            get { return testMode; }
            set { testMode = value; }
        }

        #region Events

        internal event EventHandler<AdNewElementArgs> OnNewElement;
        public event EventHandler<AdEventArgs> OnAdReceived;
        internal event EventHandler<AdErrorEventArgs> OnAdError;
        internal event EventHandler<bool> OnDebugLabelVisible;
        public event EventHandler OfflineAdClicked;
        internal event EventHandler<bool> OnSetVisibility;

        #endregion

        /// <summary>
        /// The BannerControl is built here with a back-reference to this manager, so it exists
        /// before Initialize runs. The testing toggle is hooked only if the AdManager already has a
        /// DebugControl at construction time.
        /// </summary>
        public InHouseBannerManager(AdManager adManager)
        {
            this.adManager = adManager;
            this.adManager.OnAdManagersInitialized += adManager_OnAdManagersInitialized;

            BannerControl = new BannerControl(this);
                        
            if (adManager.DebugControl != null)
                adManager.DebugControl.OnTestingToggle += DebugControl_OnTestingToggle;
        }

        /// <summary>
        /// Second and later calls only log and return. A non-empty ClientCountryCode wins; if it is
        /// null or empty, the device's TwoLetterRegion is used instead. The flag is set even when
        /// BannerControl is null, so a control assigned later never gets its label from here.
        /// </summary>
        public void Initialize(AdSettings adSettings)
        {
            if (isInitialized)
            {
                Logger.DebugT(TAG, "Already initialized");
                return;
            }

            adManager.DebugControlLog(SHORT_TAG, "Initializing InHouseBannerManager", Colors.Yellow);

            if (BannerControl != null)
            {
                if (string.IsNullOrEmpty(adSettings.ClientCountryCode))
                {
                    adManager.DebugControlLog(SHORT_TAG, "Region set from device: " + DeviceManager.Current.TwoLetterRegion, Colors.Blue);
                    Utils.ThreadingExtensions.CallOnUI(() => BannerControl.SetAdLabel(DeviceManager.Current.TwoLetterRegion));
                }
                else
                {
                    adManager.DebugControlLog(SHORT_TAG, "Region set from settings: " + adSettings.ClientCountryCode, Colors.Blue);
                    Utils.ThreadingExtensions.CallOnUI(() => BannerControl.SetAdLabel(adSettings.ClientCountryCode));
                }
            }

            isInitialized = true;
        }

        public void RequestAd(string adId)
        {
            // This writes the field directly, so no TempInstanceName notification is raised for
            // the new request.
            tempInstance = new O7AdProvider(adManager);

            if (TempInstance == null)
                return;
            adManager.DebugControlLog(SHORT_TAG, TempInstance.Name + ": Requesting new ad.");

            // Handlers are attached before the element is requested, so a result the provider
            // raises during or after RequestNewElement reaches this manager.
            TempInstance.AdReceived += Banner_AdReceived;
            TempInstance.AdError += Instance_AdError;
            TempInstance.NoAd += Instance_NoAd;

            // The lambda reads TempInstance when it runs on the UI thread, not when it is queued.
            Utils.ThreadingExtensions.CallOnUI(() =>
            {
                var element = TempInstance.RequestNewElement(adId);
                TempInstance.Initialized = true;
                CallNewElementEvent(this, new AdNewElementArgs {AdProviderName = TempInstance.Name, UIElement = element});
            });
        }        
        
        public void SetDebugLabelVisible(bool visible)
        {
        }

        /// <summary>
        /// This only collapses the control; the active and pending instances stay as they are and
        /// are not cleaned.
        /// </summary>
        public void DisableBannerManager()
        {
            if (BannerControl != null)
                BannerControl.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// If the new result has the same BannerType as the active banner (for example
        /// OfflineBanner and OfflineBanner), the existing instance is kept and the pending one is
        /// not promoted. Otherwise the old instance is cleaned and cleared, raising one
        /// notification, and then the pending one is assigned, raising a second.
        /// </summary>
        private void CopyToActiveInstance()
        {
            if ((ActiveInstance != null) && (ActiveInstance.BannerType == TempInstance.BannerType))
            {
                //Why create a new instance of RM or MobileCore banner, when we can use an existing one...
                return;
            }

            if (ActiveInstance != null)
            {
                //Instance will be overwritten by new one. So make sure to stop and clean it afterwards.
                ActiveInstance.Clean();
                ActiveInstance = null;
            }

            ActiveInstance = TempInstance;
        }

        #region Banner Callbacks
        private void Banner_AdReceived(object sender, AdEventArgs e)
        {
            adManager.DebugControlLog(SHORT_TAG, e.AdProviderName + ": Ad received.", Color.FromArgb(255, 0, 255, 0));

            // Promotion has to come before the type check below, which reads ActiveInstance.
            CopyToActiveInstance();

            CallAdRecievedEvent(sender, e);

            // Both outcomes of CopyToActiveInstance leave an active instance of the same type as
            // the reporting one, so this flag matches the ad just received.
            if (ActiveInstance.BannerType == BannerType.OfflineBanner)
                BannerControl.OfflineBannerDisplayed = true;
            else
            {
                BannerControl.OfflineBannerDisplayed = false;
            }
        }

        private void Instance_NoAd(object sender, AdEventArgs e)
        {
            adManager.DebugControlLog(SHORT_TAG, e.AdProviderName + ": No ad.", Colors.Red);

            Logger.DebugT(TAG, "No ad for: " + e.AdProviderName);
        }

        private void Instance_AdError(object sender, AdErrorEventArgs e)
        {
            adManager.DebugControlLog(SHORT_TAG, e.AdProviderName + ": Error: " + e.ErrorMessage, Colors.Red);
            Logger.DebugT(TAG, string.Format("{0} Error: {1}", e.AdProviderName, e.ErrorMessage));
        }

        #endregion

        #region Call Events

        /// <summary>
        /// BannerControl is called directly before any public subscriber, so the element is placed
        /// in the control before others see the event.
        /// </summary>
        protected void CallNewElementEvent(object sender, AdNewElementArgs args)
        {
            if (BannerControl != null)
                BannerControl.BannerManager_OnNewElement(sender, args);

            Logger.DebugT(TAG, "Requesting new element: " + args.AdProviderName);

            if (OnNewElement != null) OnNewElement(sender, args);
        }

        protected void CallAdRecievedEvent(object sender, AdEventArgs args)
        {
            if (BannerControl != null)
                BannerControl.BannerManager_OnAdReceived(sender, args);

            Logger.DebugT(TAG, "Ad recieved for: " + args.AdProviderName);

            if (OnAdReceived != null) OnAdReceived(sender, args);
        }

        /// <summary>
        /// This only logs and raises OnAdError for whoever subscribed.
        /// </summary>
        protected void CallAdErrorEvent(object sender, AdErrorEventArgs args)
        {
            Logger.DebugT(TAG, String.Format("Ad provider error: Provider= {0} Err= {1}", args.AdProviderName, args.ErrorMessage));
            if (OnAdError != null) OnAdError(sender, args);
        }

        #endregion

        private void adManager_OnAdManagersInitialized()
        {
        }

        /// <summary>
        /// Only stores the flag and logs the new state to the debug control.
        /// </summary>
        private void DebugControl_OnTestingToggle(object sender, bool e)
        {
            adManager.DebugControlLog(SHORT_TAG, "Testing mode: " + (e ? "ON." : "OFF."));

            TestMode = e;
        }

        #region PropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Both setters pass the property name explicitly, so the CallerMemberName default is not
        /// used here. The handler list is read inside the UI-thread lambda, so subscribers added
        /// before the dispatch runs are also notified.
        /// </summary>
        private void NotifyPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] String propertyName = "")
        {
            Utils.ThreadingExtensions.CallOnUI(() =>
            {
                var handlers = this.PropertyChanged;
                if (handlers != null)
                {
                    handlers(this, new PropertyChangedEventArgs(propertyName));
                }
            });
        }
        #endregion
    }
}
