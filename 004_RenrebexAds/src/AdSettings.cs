/*
 * Holds the ad configuration that is read from and written to XML through XmlSerializer. It covers
 * the provider lists, the priority order, timing values, the age-gate flag and when the last
 * interstitial was shown.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Renrebex.Ads.Banners;
using Renrebex.Ads.Interstitials;

namespace Renrebex.Ads
{
    public class AdSettings
    {
        #region Params
        /// <summary>
        /// The list is typed as object so XmlSerializer can pick each entry's class from its
        /// element name; only "Smaato" elements are mapped, to the interstitial Smaato class.
        /// </summary>
        [XmlArrayItem("Smaato", typeof(Interstitials.Smaato))]
        [XmlArray("InterstitialProvidersConfig")]
        public List<object> InterstitialProvidersConfig { get; set; }

        /// <summary>
        /// Each element name selects a concrete class. "Smaato" gives the banner Smaato class, and
        /// "OfflineBanner" and "O7AdProvider" give their own types.
        /// </summary>
        [XmlArrayItem("Smaato", typeof(Banners.Smaato))]
        [XmlArrayItem("OfflineBanner", typeof(OfflineBanner))]
        [XmlArray("BannerProvidersConfig")]
        [XmlArrayItem("O7AdProvider", typeof(O7AdProvider))]
        public List<object> BannerProvidersConfig { get; set; }

        /// <summary>
        /// The priority lists hold provider names as plain strings, one per "Provider" element.
        /// </summary>
        [XmlArrayItem("Provider", typeof(string))]
        [XmlArray("BannerProviderPriority")]
        public List<string> BannerProviderPriority { get; set; }

        [XmlArrayItem("Provider", typeof(string))]
        [XmlArray("InterstitialProviderPriority")]
        public List<string> InterstitialProviderPriority { get; set; }

        [XmlElement("ClientCountryCode", typeof(string))]
        public string ClientCountryCode { get; set; }

        [XmlElement("AdFullScreenTimeSpan", typeof(int))]
        public int AdFullScreenTimeSpan { get; set; }

        [XmlElement("AdLoadTimeout", typeof(int))]
        public int AdLoadTimeout { get; set; }

        [XmlElement("AdRefreshInterval", typeof(int))]
        public int AdRefreshInterval { get; set; }

        [XmlElement("AdsAgeGateOptIn", typeof(bool))]
        public bool AdsAgeGateOptIn { get; set; }

        //Latest Interstitial ticks
        [XmlElement("PreviousInterstitialShown", typeof(long))]
        public long PreviousInterstitialTicks { get; set; }

        /// <summary>
        /// The value is derived from the stored ticks and is not serialized itself, since a
        /// get-only property is skipped by XmlSerializer. A tick count of 0 gives
        /// DateTime.MinValue.
        /// </summary>
        public DateTime PreviousInterstitialDateTime
        {
            get
            {
                return new DateTime(PreviousInterstitialTicks);
            }
        }

        #endregion
    }
}
