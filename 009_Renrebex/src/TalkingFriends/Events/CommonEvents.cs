/*
 * Integer event ids passed to EventBus.Instance.FireEvent, all negative and grouped by range per
 * area, such as the -10100s for window and application lifecycle, the -200s for billing and the
 * -300s for add-ons. Every constant has a distinct value.
 */
namespace Renrebex.TalkingFriends.Events
{
    /// <summary>
    /// Some constants shared between different common manager classes (InAppBillingManager, AddonsManager).
    /// </summary>
    public class CommonEvents
    {
        public const int WindowResizing = -10101;
        public const int WindowResized = -10102;
        public const int ApplicationLaunching = -10111;
        public const int ApplicationInitialized = -10112;
        public const int ApplicationClosing = -10113;
        public const int ApplicationActivated = -10114;
        public const int ApplicationDeactivated = -10115;
        public const int PopupClosing = -10121;
        public const int ReturnedFromSettings = -10131;

        public const int MAIN_ACTIVITY_ON_RESUME = -1;
        public const int MAIN_ACTIVITY_ON_PAUSE = -2;
        public const int MAIN_ACTIVITY_ON_PAUSE_UNDER_SOFT_PAUSE = -7;
        public const int MAIN_ACTIVITY_ON_ACTIVITY_RESULT_AFTER_RESUME = -9;


        public const int PUSH_REGISTRATION = -150;
        public const int NEWSLETTER_SUBSCRIPTION_PENDING = -151;
        public const int NEWSLETTER_SUBSCRIPTION = -152;
        public const int YOUTUBE_SUBSCRIPTION = -153;

        /// <summary>
        /// Fired by PurchaseManager once store data has loaded and queued restores have been
        /// reported.
        /// </summary>
        public const int BILLING_BECOMES_AVAILABLE = -200;
        public const int BILLING_PURCHASE_RESPONSE = -201;
        /// <summary>
        /// Fired by PurchaseManager with a PurchaseStateChangeData argument for each purchase
        /// result.
        /// </summary>
        public const int BILLING_PURCHASE_STATE_CHANGE = -202;

        public const int ADDONS_ADDED = -300;
        public const int ADDONS_REMOVED = -301;
        public const int ADDONS_CHANGED = -302;

        public const int VCA_BALANCE_CHANGED = -400;

        public const int GAME_SIGN_IN_FAILED = -500;
        public const int GAME_SIGN_IN_SUCCEEDED = -501;

        /// <summary>
        /// Fired by PurchaseManager after a successful purchase is confirmed.
        /// </summary>
        public const int WARDROBE_BUY_GC_STATE_UPDATE_ITEMS = -600;

        public const int FACEBOOK_SESSION_STATE_CHANGED = -700;
    }
}
