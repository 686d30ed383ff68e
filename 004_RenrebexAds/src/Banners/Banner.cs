/*
 * Abstract base for ad providers: it holds the per-provider settings that XmlSerializer maps from
 * attributes, a back-reference to the AdManager, and four events that subclasses raise through the
 * protected On helpers. Subclasses supply BannerType, which also yields the default Name, and
 * build the ad element in RequestNewElement, releasing it in Clean. Subscribing to or
 * unsubscribing from any event uses a lock-free compare-exchange loop, so handlers can be changed
 * from several threads without a lock. Each raised event carries Name as the provider name, and
 * WriteLog prefixes log lines with it too.
 */
using System;
using System.Xml.Serialization;
using Windows.UI.Xaml;
using Renrebex.Ads.Model;
using Renrebex.WinUtils.Log;

namespace Renrebex.Ads.Banners
{
    public abstract class Banner : IProvider
    {
        private bool _showTestAds;
        private bool _coppa;
        private bool _adlabel;
        private int _probability;

        /// <summary>
        /// Protected lock object that subclasses can synchronize on; nothing in this class locks on
        /// it.
        /// </summary>
        protected readonly object BannerLock = new object();

        /// <summary>
        /// Null when built with the parameterless constructor until the internal AdManager setter
        /// assigns it.
        /// </summary>
        private AdManager adManager;

        /// <summary>
        /// Initialized to empty so an attribute missing from the XML reads back as "" rather than
        /// null.
        /// </summary>
        private String _appId = string.Empty;
        private String _secondaryId = string.Empty;

        /// <summary>
        /// Backing delegate lists for the four events; each is null while it has no subscribers.
        /// </summary>
        private EventHandler<AdEventArgs> adReceived;
        private EventHandler<AdErrorEventArgs> adError;
        private EventHandler<AdEventArgs> noAd;
        private EventHandler<AdEventArgs> adEngaged;
        
        /// <summary>
        /// Parameterless constructor lets XmlSerializer create derived providers from the settings
        /// XML.
        /// </summary>
        public Banner()
        {
        }

        public Banner(AdManager adManager)
        {
            this.adManager = adManager;
        }

        public event EventHandler<AdEventArgs> AdReceived
        {
            add
            {
                // Snapshot the current list, build the combined list, and publish it only if the
                // field still equals the snapshot.
                EventHandler<AdEventArgs> eventHandler = this.adReceived;
                EventHandler<AdEventArgs> comparand;

                do
                {
                    comparand = eventHandler;
                    EventHandler<AdEventArgs> combined = (EventHandler<AdEventArgs>)Delegate.Combine(comparand, value);
                    // CompareExchange returns the field's value before the call; if another thread
                    // changed it in between, that newer list becomes the next snapshot and the
                    // loop retries. Example: threads adding A and B to a null field at once; one
                    // stores A, the other sees A, retries, and stores A+B.
                    eventHandler =
                            System.Threading.Interlocked.CompareExchange<EventHandler<AdEventArgs>>(ref this.adReceived,
                                combined, 
                                comparand);
                }
                while (eventHandler != comparand);
            }
            remove
            {
                EventHandler<AdEventArgs> eventHandler = this.adReceived;
                EventHandler<AdEventArgs> comparand;

                do
                {
                    comparand = eventHandler;
                    // Delegate.Remove drops the last matching entry; removing a handler never
                    // added leaves the list as is, and removing the only handler yields null.
                    EventHandler<AdEventArgs> remaining = (EventHandler<AdEventArgs>)Delegate.Remove(comparand, value);
                    // Same retry rule as in add: the swap only takes effect if no other thread
                    // replaced the list since the snapshot.
                    eventHandler =
                            System.Threading.Interlocked.CompareExchange<EventHandler<AdEventArgs>>(ref this.adReceived,
                                remaining,
                                comparand);
                }
                while (eventHandler != comparand);
            }
        }

        public event EventHandler<AdErrorEventArgs> AdError
        {
            add
            {
                // Same compare-exchange retry loop as AdReceived, applied to the error handlers.
                EventHandler<AdErrorEventArgs> eventHandler = this.adError;
                EventHandler<AdErrorEventArgs> comparand;

                do
                {
                    comparand = eventHandler;
                    EventHandler<AdErrorEventArgs> combined = (EventHandler<AdErrorEventArgs>)Delegate.Combine(comparand, value);
                    eventHandler =
                            System.Threading.Interlocked.CompareExchange<EventHandler<AdErrorEventArgs>>(ref this.adError,
                                combined,
                                comparand);
                }
                while (eventHandler != comparand);
            }
            remove
            {
                EventHandler<AdErrorEventArgs> eventHandler = this.adError;
                EventHandler<AdErrorEventArgs> comparand;

                do
                {
                    comparand = eventHandler;
                    EventHandler<AdErrorEventArgs> remaining = (EventHandler<AdErrorEventArgs>)Delegate.Remove(comparand, value);
                    eventHandler =
                            System.Threading.Interlocked.CompareExchange<EventHandler<AdErrorEventArgs>>(ref this.adError,
                                remaining,
                                comparand);
                }
                while (eventHandler != comparand);
            }
        }

        public event EventHandler<AdEventArgs> NoAd
        {
            add
            {
                // Same compare-exchange retry loop as AdReceived, applied to the no-ad handlers.
                EventHandler<AdEventArgs> eventHandler = this.noAd;
                EventHandler<AdEventArgs> comparand;

                do
                {
                    comparand = eventHandler;
                    EventHandler<AdEventArgs> combined = (EventHandler<AdEventArgs>)Delegate.Combine(comparand, value);
                    eventHandler =
                            System.Threading.Interlocked.CompareExchange<EventHandler<AdEventArgs>>(ref this.noAd,
                                combined,
                                comparand);
                }
                while (eventHandler != comparand);
            }
            remove
            {
                EventHandler<AdEventArgs> eventHandler = this.noAd;
                EventHandler<AdEventArgs> comparand;

                do
                {
                    comparand = eventHandler;
                    EventHandler<AdEventArgs> remaining = (EventHandler<AdEventArgs>)Delegate.Remove(comparand, value);
                    eventHandler =
                            System.Threading.Interlocked.CompareExchange<EventHandler<AdEventArgs>>(ref this.noAd,
                                remaining,
                                comparand);
                }
                while (eventHandler != comparand);
            }
        }

        public event EventHandler<AdEventArgs> AdEngaged
        {
            add
            {
                // Same compare-exchange retry loop as AdReceived, applied to the engagement
                // handlers.
                EventHandler<AdEventArgs> eventHandler = this.adEngaged;
                EventHandler<AdEventArgs> comparand;

                do
                {
                    comparand = eventHandler;
                    EventHandler<AdEventArgs> combined = (EventHandler<AdEventArgs>)Delegate.Combine(comparand, value);
                    eventHandler =
                            System.Threading.Interlocked.CompareExchange<EventHandler<AdEventArgs>>(ref this.adEngaged,
                                combined,
                                comparand);
                }
                while (eventHandler != comparand);
            }
            remove
            {
                EventHandler<AdEventArgs> eventHandler = this.adEngaged;
                EventHandler<AdEventArgs> comparand;

                do
                {
                    comparand = eventHandler;
                    EventHandler<AdEventArgs> remaining = (EventHandler<AdEventArgs>)Delegate.Remove(comparand, value);
                    eventHandler =
                            System.Threading.Interlocked.CompareExchange<EventHandler<AdEventArgs>>(ref this.adEngaged,
                                remaining,
                                comparand);
                }
                while (eventHandler != comparand);
            }
        }

        /// <summary>
        /// Each concrete provider states its type; the default Name is derived from it.
        /// </summary>
        public abstract BannerType BannerType { get; }

        [XmlAttribute]
        public string AppId
        {
            get { return (_appId); }
            set { _appId = value; }
        }

        [XmlAttribute]
        public int Probability
        {
            // No range is enforced here; the value is stored exactly as read from the XML.
            get { return (_probability); }
            set { _probability = value; }
        }

        [XmlAttribute]
        public string SecondaryId
        {
            get { return (_secondaryId); }
            set { _secondaryId = value; }
        }

        [XmlAttribute]
        public bool Coppa
        {
            get { return (_coppa); }
            set { _coppa = value; }
        }

        [XmlAttribute]
        public bool AdLabel
        {
            get { return (_adlabel); }
            set { _adlabel = value; }
        }

        [XmlAttribute]
        public bool ShowTestAds
        {
            get { return (_showTestAds); }
            set { _showTestAds = value; }
        }

        public virtual String Name
        {
            // Returns the enum member's name of BannerType; virtual so a subclass can report a
            // different name.
            get { return (BannerType.ToString()); }
        }

        public bool Initialized { get; set; }

        /// <summary>
        /// Set by the constructor, or by AdManager for providers read from AdSettings.xml. Not
        /// part of the XML: XmlSerializer cannot map the manager type.
        /// </summary>
        [XmlIgnore]
        public AdManager AdManager
        {
            get { return (adManager); }
            // Internal setter lets only code in this assembly attach the manager after
            // deserialization.
            internal set { adManager = value; }
        }

        /// <summary>
        /// Default returns null, meaning an ad id is not supported; providers that can load a
        /// specific ad id override this.
        /// </summary>
        public virtual FrameworkElement RequestNewElement(string adId)
        {
            return (null);
        }

        /// <summary>
        /// Every provider must build its ad element here and release its resources in Clean.
        /// </summary>
        public abstract FrameworkElement RequestNewElement();
        public abstract void Clean();

        /// <summary>
        /// Raises AdReceived only when at least one handler is subscribed, passing this banner as
        /// sender and Name as provider.
        /// </summary>
        protected void OnAdRecieved()
        {
            if (adReceived != null)
            {
                adReceived(this, new AdEventArgs(){AdProviderName = Name});
            }
        }

        /// <summary>
        /// Raises NoAd the same way, when the provider had nothing to show.
        /// </summary>
        protected void OnNoAd()
        {
            if (noAd != null)
            {
                noAd(this, new AdEventArgs(){AdProviderName = Name});
            }
        }

        /// <summary>
        /// Raises AdEngaged the same way, when the user interacts with the ad.
        /// </summary>
        protected void OnAdEngaged()
        {
            if (adEngaged != null)
            {
                adEngaged(this, new AdEventArgs(){AdProviderName = Name});
            }
        }

        /// <summary>
        /// Public, unlike the other raisers, so code outside the subclass can report a failure; the
        /// message is passed through unchanged.
        /// </summary>
        public void OnAdError(string erorMsg)
        {
            if (adError != null)
            {
                adError(this, new AdErrorEventArgs(){AdProviderName = Name, ErrorMessage = erorMsg});
            }
        }

        internal void WriteLog(string msg)
        {
            // Logs at debug level under the "Banner" tag as "Name: msg", so a provider named P
            // logging "loaded" writes "P: loaded".
            Logger.DebugT("Banner", string.Format("{0}: {1}", Name, msg));
        }
    }
}
