/*
 * Runs interstitial ads for an AdManager. It steps through a list of interstitial providers, asks
 * each one in turn for an ad, and passes the provider's events on as its own events. Initialize
 * reads the provider list and the time of the last shown ad from AdSettings. GetNextAd then picks
 * a provider, swaps it into Instance, subscribes to its events and starts it on the UI thread with
 * the fallback timer running. A received ad marks the provider as active and raises the ready
 * event. An error or a close moves on to the next provider. ShowInterstitial allows at most one
 * shown ad per 180-second window.
 */
using System;
using System.Xml.Serialization;
using Renrebex.Ads.Model;
using Renrebex.WinUtils;
using Renrebex.WinUtils.Log;
using Renrebex.WinUtils.Utils;
using Renrebex.Ads.Interstitials;
using Windows.UI;


namespace Renrebex.Ads
{
    public class InterstitialManager : Model.Manager
    {
        /// <summary>
        /// Full type name, used as the Logger tag; SHORT_TAG labels the debug control messages.
        /// </summary>
        private static readonly String TAG = typeof(InterstitialManager).ToString();
        private static readonly String SHORT_TAG = "IntersMng";
        /// <summary>
        /// Minimum gap between two shown interstitials. For example, after a show at 10:00:00 the
        /// next one is allowed only once the clock passes 10:03:00.
        /// </summary>
        protected internal const int INTERSTITIAL_SESSION_LIMIT = 180; //in seconds
        /// <summary>
        /// True while the session limit blocks showing. It is set after each show and recomputed by
        /// IsNewInterstitialSession.
        /// </summary>
        private bool interstitialWasShown = false;
        /// <summary>
        /// Set when any provider delivers an ad and cleared at the start of each cycle. GetNextAd
        /// reads it at the end of the list to choose between wrapping to the first provider and
        /// pausing on the fallback timer.
        /// </summary>
        private bool providerWasActive = false; // if this is true then next provider will be served immediatelly

        /// <summary>
        /// The provider currently being requested or held ready. CleanCurrentInstance clears it,
        /// and GetNextAd replaces it.
        /// </summary>
        private Renrebex.Ads.Interstitials.Interstitial Instance = null;
        AdManager adManager;
        /// <summary>
        /// Loaded from settings in Initialize and written back through AdManager after every show,
        /// so the limit is checked against the stored time.
        /// </summary>
        DateTime previousInterstitialShown;

        public event EventHandler<bool> InterstitialReadyEvent;
        public event EventHandler<bool> InterstitialVisibilityEvent;
        public event EventHandler<string> OnInterstitialRequest; //interstitial-request
        public event EventHandler<string> OnInterstitialLoaded; //interstitial-loaded
        public event EventHandler<string> OnInterstitialShow;   //interstitial-show
        public event EventHandler<string> OnInterstitialClick;  //interstitial-click
        public event EventHandler<string> OnInterstitialClose;  //interstitial-close
        public event EventHandler OnInterstitialFail;      //interstitial-fail
        public event EventHandler<string> OnInterstitialLoadFail;      //interstitial-load-failed

        /// <summary>
        /// The toggle handler is attached only when the manager has a DebugControl; otherwise test
        /// mode changes only through the base class.
        /// </summary>
        public InterstitialManager(AdManager adManager)
        {
            this.adManager = adManager;
            if (adManager.DebugControl != null)
            {
                adManager.DebugControl.OnTestingToggle += DebugControl_OnTestingToggle;
            }
        }
        
        void DebugControl_OnTestingToggle(object sender, bool e)
        {
            adManager.DebugControlLog(SHORT_TAG, "Testing mode: " + (e ? "ON." : "OFF."));

            // TestMode also lets ShowInterstitial ignore the session limit and makes newly
            // initialized providers request test ads.
            TestMode = e;
            SetTestMode(TestMode);
        }

        public override void Initialize(AdSettings adSettings)
        {
            // A second call is ignored, so later settings changes do not reach this manager.
            if (isInitialized)
            {
                return;
            }

            AllProvidersData = adSettings.InterstitialProvidersConfig;
            ProviderList = adSettings.InterstitialProviderPriority;
            previousInterstitialShown = adSettings.PreviousInterstitialDateTime;

            // The session flag is computed once here from the stored time; it is not refreshed
            // again until IsNewInterstitialSession is called.
            IsNewInterstitialSession();
            
            isInitialized = true;
        }

        /// <summary>
        /// sets interstitialWasShown to true if previous Interstitial was shown less than INTERSTITIAL_SESSION_LIMIT seconds ago
        /// </summary>
        public void IsNewInterstitialSession()
        {
            // With a last show at 10:00:00, a check at 10:02:00 compares 10:03:00 > 10:02:00 and
            // blocks showing, while a check at 10:03:01 allows it.
            if ((previousInterstitialShown.AddSeconds(INTERSTITIAL_SESSION_LIMIT)) > DateTime.Now)
            {
                interstitialWasShown = true;
                adManager.DebugControlLog(SHORT_TAG, "Interstitials will NOT be shown.");
            }
            else
            {
                interstitialWasShown = false;
                adManager.DebugControlLog(SHORT_TAG, "Interstitials will be shown.");
            }
        }

        public void SetInterstitialsEnabled(bool enabled)
        {
            if (enabled)
            {
                StartRotation(resumeTimers:false);
            }
            else
            {
                // The timer is stopped before the instance is cleaned so that no pending retry
                // starts a new request after disabling.
                FallbackTimer.Stop();
                // Clean current instance
                CleanCurrentInstance();
            }
        }

        public bool ShowInterstitial()
        {
            // Test mode skips the session limit, so repeated shows are possible while testing.
            if (interstitialWasShown == true && !TestMode)
            {
                adManager.DebugControlLog(SHORT_TAG, "Interstitial was already shown this session.");
                return false;
            }
            else if (Instance == null || !Instance.InterstitialReady)
            {
                // Reached when there is no provider or it has not reported a ready ad; the fail
                // event carries null arguments.
                if (OnInterstitialFail != null)
                {
                    Logger.DebugT(TAG, "Triggering event: interstitial-fail");
                    OnInterstitialFail(this, null);
                }
                adManager.DebugControlLog(SHORT_TAG, "Interstitial wasn't ready.");
                return false;
            }
            else
            {
                if (OnInterstitialShow != null)
                {
                    Logger.DebugT(TAG, "Triggering event: interstitial-show");
                    OnInterstitialShow(this, Instance.Name);
                }

                adManager.DebugControlLog(SHORT_TAG, "Showing Interstitial.");
                // The provider's own show call is handed to the UI thread. The show event, the
                // visibility event and the saved time follow on this thread regardless.
                ThreadingExtensions.CallOnUI(() => {
                    this.Instance.ShowInterstitial();
                });

                CallInterstitialVisibleEvent(true);

                // Recording the time and setting the flag here blocks the next show for
                // INTERSTITIAL_SESSION_LIMIT seconds, unless test mode is on.
                previousInterstitialShown = DateTime.Now;
                adManager.SavePreviousInterstitialShown(previousInterstitialShown);
                interstitialWasShown = true;
                return true;
            }
        }

        protected override void GetNextAd()
        {
            // With no network or no providers, nothing is requested and CurrIndex keeps its value.
            if (!DeviceManager.Current.IsNetworkAvaliable || CurrentProvidersData.Count == 0)
                return;

            // Int32.MinValue marks "no cycle running": the first call, or a call after a pause,
            // starts again at provider 0.
            if (CurrIndex == Int32.MinValue)
            {
                CurrIndex = 0;
                providerWasActive = false;
            }
            else if (CurrIndex >= CurrentProvidersData.Count - 1)
            {
                // check if previous provider is active
                // if not, we need to make a pause between retry cycles
                if (!providerWasActive)
                {
                    // With three providers, the index runs MinValue→0→1→2. At 2, if none of them
                    // delivered an ad, the index is reset to MinValue and the timer is started
                    // without a request. If one did deliver, the index wraps to 0. With one
                    // provider, every call takes this branch.
                    CurrIndex = Int32.MinValue;
                    FallbackTimer.Start();
                    return;
                }
                CurrIndex = 0;
                providerWasActive = false;
            }
            else
            {
                CurrIndex++;
            }

            // The previous provider is unsubscribed and cleaned before being replaced, so its late
            // events do not reach these handlers.
            CleanCurrentInstance();
            // Each entry in CurrentProvidersData must be an Interstitial; any other type makes
            // this cast throw.
            Instance = (Interstitial)CurrentProvidersData[CurrIndex];
            InitializeInterstitial();
        }

        private void InitializeInterstitial()
        {
            if (Instance == null)
            {
                return;
            }

            if (OnInterstitialRequest != null)
            {
                Logger.DebugT(TAG, "Triggering event: interstitial-request");
                OnInterstitialRequest(this, Instance.Name);
            }


            adManager.DebugControlLog(SHORT_TAG, Instance.Name + ": Requesting new interstitial.");
            // These subscriptions are removed in CleanCurrentInstance; an instance that never
            // became Initialized keeps them.
            Instance.AdReceived += Instance_AdReceived;
            Instance.AdEngaged += Instance_AdEngaged;
            Instance.AdError += Instance_AdError;
            Instance.AdClosed += Instance_AdClosed;

            if (TestMode)
            {
                // Only ever switched on here; a provider picked up outside test mode keeps its own
                // setting.
                Instance.ShowTestAds = true;
            }

            // Initialize runs on the UI thread. The fallback timer is started before it, so an ad
            // received during Initialize still stops it.
            ThreadingExtensions.CallOnUI(() => {
                FallbackTimer.Start();
                Instance.Initialize();
                CallNewElementEvent(this, new AdNewElementArgs() { AdProviderName = Instance.Name, UIElement = null });
            });
        }

        private void CleanCurrentInstance()
        {
            // Only an initialized instance is unsubscribed, cleaned and cleared; otherwise
            // Instance is left as is.
            if (Instance != null && Instance.Initialized)
            {
                Instance.AdReceived -= Instance_AdReceived;
                Instance.AdEngaged -= Instance_AdEngaged;
                Instance.AdError -= Instance_AdError;
                Instance.AdClosed -= Instance_AdClosed;

                Instance.Clean();
                Instance = null;
            }
        }

        private void Instance_AdEngaged(object sender, AdEventArgs e)
        {
            if (OnInterstitialClick != null)
            {
                Logger.DebugT(TAG, "Triggering event: interstitial-click");
                OnInterstitialClick(this, e.AdProviderName);
            }
            Logger.DebugT(TAG, "Interstitial clicked for provider: " + e.AdProviderName);
        }

        private void Instance_AdReceived(object sender, AdEventArgs e)
        {
            if (OnInterstitialLoaded != null)
            {
                Logger.DebugT(TAG, "Triggering event: interstitial-loaded");
                OnInterstitialLoaded(this, e.AdProviderName);
            }

            adManager.DebugControlLog(SHORT_TAG, e.AdProviderName + ": Interstitial received.", Color.FromArgb(255,0, 255, 0));

            // Stopping the fallback timer keeps the manager from moving past a provider that
            // already has an ad waiting.
            FallbackTimer.Stop();
            providerWasActive = true;            

            // The generic received event is raised before the ready event, and both carry the
            // provider as context.
            CallAdRecievedEvent(sender, e);
            CallInterstitialReadyEvent(true);
            
        }

        private void Instance_AdError(object sender, AdErrorEventArgs e)
        {
            if (OnInterstitialLoadFail != null)
            {
                Logger.DebugT(TAG, "Triggering event: interstitial-load-failed");
                OnInterstitialLoadFail(this, e.AdProviderName);
            }

            adManager.DebugControlLog(SHORT_TAG, e.AdProviderName + ": No interstitial.", Windows.UI.Colors.Red);

            CallAdErrorEvent(sender, e);
            // A failed load moves straight on through the base class's rotation instead of waiting
            // for the timer.
            ResetToNextProvider();
        }

        private void Instance_AdClosed(object sender, AdEventArgs e)
        {
            if (OnInterstitialClose != null)
            {
                Logger.DebugT(TAG, "Triggering event: interstitial-close");
                OnInterstitialClose(this, e.AdProviderName);
            }

            // Listeners learn that the ad is neither ready nor visible before the manager rotates
            // to another provider.
            CallInterstitialReadyEvent(false);
            CallInterstitialVisibleEvent(false);

            ResetToNextProvider();
        }

        private void CallInterstitialReadyEvent(bool ready)
        {
            if (InterstitialReadyEvent != null)
            {
                // The current Instance is passed as sender, so listeners may receive null after it
                // has been cleaned.
                InterstitialReadyEvent(Instance, ready);
            }
        }

        private void CallInterstitialVisibleEvent(bool visible)
        {
            if (InterstitialVisibilityEvent != null)
            {
                InterstitialVisibilityEvent(Instance, visible);
            }
        }

        protected override void StartTimers()
        {
            // While a loaded ad is waiting to be shown, the base timers are not restarted, so the
            // ready ad is not replaced.
            if (Instance != null && Instance.InterstitialReady)
            {
                return;
            }
            base.StartTimers();
        }

    } // class
} // namespace
