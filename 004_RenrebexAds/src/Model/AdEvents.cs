/*
 * Event argument types for ad events. Each one carries the provider name, and the subclasses add
 * an error message, a created UI element or several result values.
 */
using System;
using Windows.UI.Xaml;

namespace Renrebex.Ads.Model
{
    //
    // args classes
    //

    public class AdEventArgs : EventArgs
    {
        public string AdProviderName { get; set; }
    }

    public class AdErrorEventArgs : AdEventArgs
    {
        public string ErrorMessage { get; internal set; }
    }

    public class AdNewElementArgs : AdEventArgs
    {
        public FrameworkElement UIElement { get; internal set; }
    }

    public class AdBannerBqArgs : AdEventArgs
    {
        public int Res { get; internal set; }
        public int P3 { get; internal set; }
        public string P5 { get; internal set; }
        public AdBannerBqStatus AdBannerBqStatus { get; internal set; }
        /// <summary>
        /// This new property hides the inherited AdProviderName. Code holding the object as
        /// AdEventArgs reads and writes the base property, which is a separate value.
        /// </summary>
        public new string AdProviderName { get; internal set; }
    }
}
