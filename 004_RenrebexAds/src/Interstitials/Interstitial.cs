/*
 * Serves as the common base for every interstitial ad provider. Its settings are plain properties
 * that XmlSerializer reads as XML attributes. Subclasses implement Initialize and ShowInterstitial
 * and report progress through the OnAdRecieved, OnAdEngaged, OnAdError and OnAdClosed helpers.
 * Each helper raises its event with the provider's Name, but only when someone has subscribed. The
 * Initialized and InterstitialReady flags are what InterstitialManager checks before cleaning or
 * showing. Clean resets both flags.
 */
using System;
using Renrebex.Ads.Model;
using Renrebex.WinUtils.Log;
using System.Xml.Serialization;

namespace Renrebex.Ads.Interstitials
{
    public abstract class Interstitial : IProvider
    {
        private static readonly string TAG = typeof(Interstitial).ToString();
        /// <summary>
        /// Shared lock object that subclasses can use to guard their own provider state.
        /// </summary>
        protected readonly object InterstitialLock = new object();

        /// <summary>
        /// Defaults that apply when an XML element omits the matching attribute: empty IDs, 0
        /// probability, and test ads and COPPA both off.
        /// </summary>
        private string appId = string.Empty;
        private bool showTestAds = false;
        private bool coppa = false;
        private int probability = 0;
        private string secondaryId = string.Empty;

        //
        // Summary:
        //      This returns the Interstitial type of the provider.
        //
        public abstract InterstitialType InterstitialType { get; }

        //
        // Summary:
        //      Call this method from the OnNavigatedTo method of the page on which to load the wrapper.
        public abstract void Initialize();

        //
        // Summary:
        //      Call this method when you want to show the wrapper. Typically will be called from a callback / method.
        public abstract void ShowInterstitial();

        /// <summary>
        /// AppId/PublisherId of Interstitial
        /// </summary>
        [XmlAttribute]
        public string AppId
        {
            get
            {
                return appId;
            }
            set
            {
                appId = value;
            }
        }

        /// <summary>
        /// Probability is stored exactly as read, with no range check at this level.
        /// </summary>
        [XmlAttribute]
        public int Probability
        {
            get
            {
                return probability;
            }

            set
            {
                probability = value;
            }
        }

        
        [XmlAttribute]
        public string SecondaryId
        {
            get
            {
                return secondaryId;
            }
            set
            {
                secondaryId = value;
            }
        }
        [XmlAttribute]
        public bool Coppa
        {
            get
            {
                return coppa;
            }
            set
            {
                coppa = value;
            }
        }

        /// <summary>
        /// InterstitialManager sets this to true for new providers while test mode is on.
        /// </summary>
        [XmlAttribute]
        public bool ShowTestAds
        {
            get
            {
                return showTestAds;
            }

            set
            {
                showTestAds = value;
            }
        }

        #region IProvider

        /// <summary>
        /// return the name of the ad network.
        /// </summary>
        public virtual string Name
        {
            // By default the name is the InterstitialType enum value as text; this same string
            // becomes AdProviderName in every event raised here.
            get
            {
                return InterstitialType.ToString();
            }
        }

        /// <summary>
        /// InterstitialManager unsubscribes and cleans only instances that have this set.
        /// </summary>
        public bool Initialized { get; set; }

        /// <summary>
        /// ShowInterstitial in the manager refuses to show unless this is true.
        /// </summary>
        public bool InterstitialReady { get; set; }

        /// <summary>
        /// An override that skips the base call leaves both flags as they were, so the manager
        /// would still treat the instance as initialized or ready.
        /// </summary>
        public virtual void Clean()
        {
            WriteLog("Cleaning Smaato interstitial instance");
            Initialized = false;
            InterstitialReady = false;
        }

        public event EventHandler<AdEventArgs> AdReceived;
        public event EventHandler<AdErrorEventArgs> AdError;
        public event EventHandler<AdEventArgs> AdEngaged;
        public event EventHandler<AdEventArgs> AdClosed;

        /// <summary>
        /// Each helper creates a fresh argument object and does nothing when no handler is
        /// attached, so an event raised before the manager subscribes is lost.
        /// </summary>
        protected void OnAdRecieved()
        {
            if (AdReceived != null)
            {
                Logger.DebugT(TAG, String.Format("{0}: OnAdRecieved event called", Name));
                AdReceived(this, new AdEventArgs() { AdProviderName = Name });
            }
        }

        protected void OnAdEngaged()
        {
            if (AdEngaged != null)
            {
                Logger.DebugT(TAG, String.Format("{0}: OnAdEngaged event called", Name));
                AdEngaged(this, new AdEventArgs() { AdProviderName = Name });
            }
        }

        /// <summary>
        /// The error text travels in ErrorMessage; the manager reacts by moving on to the next
        /// provider.
        /// </summary>
        public void OnAdError(String erorMsg)
        {
            if (AdError != null)
            {
                Logger.DebugT(TAG, String.Format("{0}: OnAdError event called", Name));
                AdError(this, new AdErrorEventArgs() { AdProviderName = Name, ErrorMessage = erorMsg });
            }
        }

        public void OnAdClosed()
        {
            if (AdClosed != null)
            {
                Logger.DebugT(TAG, String.Format("{0}: OnAdClosed event callse", Name));
                AdClosed(this, new AdEventArgs() { AdProviderName = Name });
            }
        }

        #endregion // IProvider

        /// <summary>
        /// Prefixes each message with the provider name so that log lines from different providers
        /// can be told apart.
        /// </summary>
        internal void WriteLog(string msg)
        {
            Logger.DebugT(TAG, String.Format("{0}: {1}", Name, msg));
        }
    } // class
} // namespace
