/*
 * Holds the fixed string labels for ad events: event ids for banner and interstitial steps, one
 * group id, and banner result codes. Every member is a const string, so the compiler copies each
 * value into the code that uses it, and a changed value reaches other assemblies only once they
 * are rebuilt.
 */
namespace Renrebex.Ads
{
    public static class AdsBigQueryEventParams
    {
        public static class EventId
        {
            public const string Banner = "banner";
            public const string InterstitialRequest = "interstitial-request";
            public const string InterstitialLoaded = "interstitial-loaded";
            public const string InterstitialShow = "interstitial-show";
            public const string InterstitialClick = "interstitial-click";
            public const string InterstitialClose = "interstitial-close";
            public const string InterstitialFail = "interstitial-fail";
            public const string InterstitialLoadFail = "interstitial-load-fail";
        }

        public static class GroupId
        {
            public const string Ads = "ads";
        }

        /// <summary>
        /// Banner outcomes are one success value and three failure kinds, the last of which covers
        /// failures other than no fill and timeout.
        /// </summary>
        public static class BannerStatus
        {
            public const string Ok = "ok";
            public const string FailNoFill = "fail-nofill";
            public const string FailTimeout = "fail-timeout";
            public const string FailOther = "fail-other";
        }
    }
}
