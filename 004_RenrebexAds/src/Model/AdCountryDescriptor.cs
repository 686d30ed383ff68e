/*
 * XML model of the ad setup for one culture. It has a CultureId attribute and two arrays of
 * ItemField entries, one for banners and one for interstitials.
 */
using System;
using System.Xml.Serialization;

namespace Renrebex.Ads.Model
{
    public class AdCountryDescriptor
    {
        string cultureID;
        ItemField[] bannerField;
        ItemField[] interstitialField;

        [XmlAttribute]
        public string CultureId
        {
            get { return cultureID; }
            set { cultureID = value; }
        }

        /// <summary>
        /// Each array is written as a wrapper element holding one "ItemField" element per entry.
        /// </summary>
        [XmlArray("BannerField")]
        [XmlArrayItem("ItemField", Type = typeof(ItemField))]
        public ItemField[] BannerField
        {
            get { return bannerField; }
            set { bannerField = value; }
        }

        [XmlArrayItem("ItemField", Type = typeof(ItemField))]
        [XmlArray("InterstitialField")]
        public ItemField[] InterstitialField
        {
            get { return interstitialField; }
            set { interstitialField = value; }
        }
    }
}
