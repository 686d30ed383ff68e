/*
 * Holds the strings used for analytics as public compile-time constants on one class: event names,
 * parameter keys, and the fixed values those keys take. The constants for one event sit together,
 * usually as an event name, then a parameter key, then its allowed values. Several different
 * constants carry identical text, such as close, image, video, touches and notification. A logged
 * string alone therefore cannot tell which constant produced it. Because these are const fields,
 * C# copies their text into each calling assembly at compile time, so an edited value reaches
 * callers only after they are rebuilt.
 */
namespace Renrebex.FunNetwork
{
    public class AppleConstants
    {
        public const string kEventO7InterstitialParameterSelected = "o7InterstitialSelected";
        public const string kEventO7InterstitialDownload = "o7InterstitialDownload";

        /// <summary>
        /// BabyGiraffeReceived goes with the babyCount key. No value set is listed for the key, so
        /// callers supply the count.
        /// </summary>
        public const string kFlurryEventBabyGiraffeReceived = "BabyGiraffeReceived";
        public const string kFlurryEventParameterBabyCount = "babyCount";

        /// <summary>
        /// The new-game and restart events are followed by the level and speed keys. No values are
        /// listed for these keys, so the numbers come from callers.
        /// </summary>
        public const string kFlurryEventGameNewGame = "GameNewGame";
        public const string kFlurryEventGameRestartGame = "GameRestartGame";
        public const string kFlurryEventParameterGameLevel = "level";
        public const string kFlurryEventParameterGameSpeed = "speed";

        public const string kFlurryEventGameMode = "GameMode";

        public const string kFlurryEventGameAllLevelsFinished = "GameAllLevelsFinished";

        /// <summary>
        /// The constant named kFlurryEventInAppPurchase holds the text InAppPurchaseScreen, so
        /// anything matching logged names must use the value rather than the identifier. The
        /// refunded, canceled and level-picker purchase events follow, and purchaseItem is the item
        /// key listed after the app-circle event.
        /// </summary>
        public const string kFlurryEventInAppPurchase = "InAppPurchaseScreen";
        public const string kFlurryEventInAppPurchaseRefunded = "InAppPurchaseRefunded";
        public const string kFlurryEventInAppPurchaseCanceled = "InAppPurchaseCanceled";
        public const string kFlurryEventInAppPurchaseBuyIcecramViaLevelPicker = "InAppPurchaseStarted_IcecreamViaLevelPicker";

        public const string kFlurryEventAppCircleInstallApp = "AppCircleInstallApp";

        public const string kFlurryEventParameterPurchaseItem = "purchaseItem";

        /// <summary>
        /// AppLaunched uses launchedVia as its key, with homescreen, grid and notification as its
        /// values. childMode is a separate key in the same group, not a fourth value.
        /// </summary>
        public const string kFlurryEventAppLaunched = "AppLaunched";
        public const string kFlurryEventAppLaunchedParameter = "launchedVia";
        public const string kFlurryEventAppLaunchedHomeScreen = "homescreen";
        public const string kFlurryEventAppLaunchedGrid = "grid";
        public const string kFlurryEventAppLaunchedNotification = "notification";
        public const string kFlurryEventAppLaunchedParameterChildMode = "childMode";

        /// <summary>
        /// These form a two-for-one pair, a started event and a completed event. The three keys
        /// after them, appId, price and rewardId, carry no fixed values.
        /// </summary>
        public const string kFlurryEventInAppPurchase2for1Start = "InAppPurchase2for1Started";
        public const string kFlurryEventInAppPurchase2for1Complete = "InAppPurchase2for1Completed";
        public const string kFlurryEventInAppPurchase2for1AppId = "appId";
        public const string kFlurryEventInAppPurchase2for1Price = "price";
        public const string kFlurryEventInAppPurchase2for1RewardId = "rewardId";

        /// <summary>
        /// First-attempt and retry push-notification events, with subscribed listed after them as
        /// the option key.
        /// </summary>
        public const string kEventPushNotificationsSubscribed = "PushNotifications";
        public const string kEventPushNotificationsRetrySubscribed = "PushNotificationsRetry";
        public const string kEventPushNotificationsOption = "subscribed";

        /// <summary>
        /// Button and punch event names that stand alone: no key or value constants are grouped
        /// with them.
        /// </summary>
        public const string kFlurryEventButtonBabyGallery = "ButtonBabyGallery";
        public const string kFlurryEventButtonPlayGame = "ButtonPlayGame";
        public const string kFlurryEventButtonDrinkWater = "ButtonDrinkWater";
        public const string kFlurryEventButtonDrinkLemonade = "ButtonDrinkLemonade";
        public const string kFlurryEventButtonEatCarrot = "ButtonEatCarrot";
        public const string kFlurryEventButtonEatIcecream = "ButtonEatIcecream";
        public const string kFlurryEventButtonEatIcecreamInLevelPicker = "ButtonEatIcecreamInLevelPicker";
        public const string kFlurryEventButtonEatStrawberry = "ButtonEatStrawberry";
        public const string kFlurryEventButtonBallon = "ButtonBallon";
        public const string kFlurryEventButtonKiss = "ButtonKiss";
        public const string kFlurryEventButtonThinkingOf = "ButtonThinkingOf";
        public const string kFlurryEventPunchHead = "PunchHead";
        public const string kFlurryEventPunchStomach = "PunchStomach";

        /// <summary>
        /// Swipe is the general event name. The three directional constants hold full event text of
        /// their own rather than values for a key.
        /// </summary>
        public const string kFlurryEventSwipe = "Swipe";
        public const string kFlurryEventSwipeLeftRight = "SwipeLeftRight";
        public const string kFlurryEventSwipeUpDown = "SwipeUpDown";
        public const string kFlurryEventSwipeLoop = "SwipeLoop";

        /// <summary>
        /// The Touches event and three values for it follow. No key constant sits between them,
        /// unlike most groups here.
        /// </summary>
        public const string kFlurryEventTouch = "Touches";
        public const string kFlurryEventTouchParamTickle = "Tickle";
        public const string kFlurryEventTouchParamPunch = "Punch";
        public const string kFlurryEventTouchParamSlap = "Slap";

        public const string kFlurryEventButtonShowGrid = "GridShow";
        public const string kFlurryEventButtonCloseGrid = "GridClose";
        public const string kFlurryEventGridPageShown = "GridPageShown";
        public const string kFlurryEventGridPageShownParameter = "group";

        /// <summary>
        /// GridIconClicked takes appName as its key. The tell-a-friend and gift-an-app constants
        /// are separate event names, not values of that key.
        /// </summary>
        public const string kEventGridIcon = "GridIconClicked";
        public const string kEventGridIconParameterName = "appName";
        public const string kEventGridIconTellAFriendClick = "GridTellAFriend";
        public const string kEventGridIconGiftAnApp = "GridGiftAnApp";


        public const string kFlurryEventGridTellAFriendEmailSent = "GridTellAFriendEmailSent";

        /// <summary>
        /// The VideoRecording event has two keys, one named for a telephone call being recorded and
        /// one for duration. Neither key has values listed here.
        /// </summary>
        public const string kEventVideoRecording = "VideoRecording";
        public const string kEventVideoRecordingContainsTelephone = "containsTelephoneCall";
        public const string kEventVideoRecordingDuration = "duration";


        /// <summary>
        /// NewsScreen is keyed by selected, with image, download and close as its values. The texts
        /// close and image repeat in the share and about-screen groups.
        /// </summary>
        public const string kEventNews = "NewsScreen";
        public const string kEventNewsParameterSelected = "selected";
        public const string kEventNewsImage = "image";
        public const string kEventNewsDownload = "download";
        public const string kEventNewsClose = "close";

        /// <summary>
        /// Under ShareMenuClicked, video and image are named as parameters, and destination values
        /// follow, ending in close. ShareMenuCompleted below reuses much of the same text, so only
        /// the event name separates a click from a completion.
        /// </summary>
        public const string kEventShareActionSheet = "ShareMenuClicked";
        public const string kEventShareActionSheetVideoParameter = "video";
        public const string kEventShareActionSheetImageParameter = "image";
        public const string kEventShareActionSheetPlay = "play";
        public const string kEventShareActionSheetYoutube = "youtube";
        public const string kEventShareActionSheetRenren = "renren";
        public const string kEventShareActionSheetFacebook = "facebook";
        public const string kEventShareActionSheetSaveToLibrary = "library";
        public const string kEventShareActionSheetSetAsRingtone = "ringtone";
        public const string kEventShareActionSheetEmail = "email";
        public const string kEventShareActionSheetClose = "close";

        public const string kEventSharedTo = "ShareMenuCompleted";
        public const string kEventSharedParameterVideo = "video";
        public const string kEventSharedParameterImage = "image";
        public const string kEventSharedParameterImageChat = "chat";
        public const string kEventSharedParameterImageCookie = "cookie";
        public const string kEventSharedToYoutube = "youtube";
        public const string kEventSharedToRenren = "renren";
        public const string kEventSharedToFacebook = "facebook";
        public const string kEventSharedToPostFeedOnFacebook = "facebook_feed_publish";
        public const string kEventSharedViaEmail = "email";
        public const string kEventSavedToLibrary = "library";
        public const string kEventSetAsRingtone = "ringtone";

        /// <summary>
        /// The rate and like events each pair an event name with a single key whose values are not
        /// listed here.
        /// </summary>
        public const string kFlurryEventRateApp = "RateAppOnAppStore";
        public const string kFlurryEventRateParameter = "userWillRate";

        public const string kFlurryEventFacebookLike = "FacebookLike";
        public const string kFlurryEventFacebookLikeParameter = "userWillLike";

        /// <summary>
        /// AboutScreen is keyed by clicked, and the five icon constants below are its values. The
        /// exit icon is stored as the text close.
        /// </summary>
        public const string kEventAboutScreen = "AboutScreen";
        public const string kEventAboutScreenParameter = "clicked";

        public const string kEventAboutScreenFacebookIcon = "facebookIcon";
        public const string kEventAboutScreenPromoVideoIcon = "promoVideoIcon";
        public const string kEventAboutScreenTwitterIcon = "twitterIcon";
        public const string kEventAboutScreenSubscribeIcon = "subscribeToNewsletterIcon";
        public const string kEventAboutScreenExitIcon = "close";

        /// <summary>
        /// The newsletter menu event is keyed by subscribeMenu, with three answers as its values. A
        /// separate mail-sent event uses questionNum as its key.
        /// </summary>
        public const string kEventSubscribeToNewsletter = "SubscribeToNewsletter";
        public const string kEventSubscribeToNewsletterParameter = "subscribeMenu";
        public const string kEventSubscribeToNewsletterSubscribe = "subscribe";
        public const string kEventSubscribeToNewsletterAlreadyDid = "already_did";
        public const string kEventSubscribeToNewsletterNo = "no";

        public const string kEventSubscribeToNewsletterMailSent = "SubscribeToNewsletterMailSent";
        public const string kEventSubscribeToNewsletterMailSentParameter = "questionNum";


        /// <summary>
        /// RewardStats is keyed by reward, with returning_user, notification and 2for1 as its
        /// values. The notification text is the same as the app-launch value.
        /// </summary>
        public const string kEventRewardAchived = "RewardStats";
        public const string kEventRewardAchivedParameter = "reward";
        public const string kEventRewardAchivedReturningUser = "returning_user";
        public const string kEventRewardAchivedNotification = "notification";
        public const string kEventRewardAchived2For1 = "2for1";

        public const string kEventUpgradeStarted = "UpgradeStarted";
        public const string kEventUpgradeCompleted = "UpgradeCompleted";

        /// <summary>
        /// AdsRemoved is keyed by method. The offline advertisement click is a lone event name.
        /// </summary>
        public const string kEventAdsRemovedWithPurchase = "AdsRemoved";
        public const string kEventAdsRemovedWithPurchaseParam = "method";
        public const string kEventOfflineAdClick = "ClickOfflineAdvertisement";


        //--- CAT ----------
        public const string kEventCatUITouch = "UITouches";
        /// <summary>
        /// The touches key serves the UITouches event; the body-part and button_ constants are its
        /// values. KnockoutCount sits among them but is an event name of its own.
        /// </summary>
        public const string kEventCatUITouchParameter = "touches";
        public const string kEventCatUITouchLeftLeg = "left_leg";
        public const string kEventCatUITouchRightLeg = "right_leg";
        public const string kEventCatUITouchTail = "tail";
        public const string kEventCatKnockout = "KnockoutCount";
        public const string kEventCatUITouchHead = "head";
        public const string kEventCatUITouchStomach = "stomach";
        public const string kEventCatUISwipePurr = "purr";
        public const string kEventCatUITouchMilk = "button_milk";
        public const string kEventCatUITouchScratch = "button_scratch";
        public const string kEventCatUITouchCymbal = "button_cymbal";
        public const string kEventCatUITouchPie = "button_pie";
        public const string kEventCatUITouchLarry = "button_larry";
        public const string kEventCatUITouchFart = "button_fart";

        //--- Tom2 ----------
        public const string kFlurryTom2UITouch = "UITouchesTest";
        /// <summary>
        /// This touch event's text is UITouchesTest, not UITouches, but its key text touches
        /// matches the key above.
        /// </summary>
        public const string kFlurryTom2UITouchParameter = "touches";
        public const string kEventTom2UITouchPokeTomChandelier = "poke_tom_chandelier";
        public const string kEventTom2UITouchButtonPaperBag = "button_paper_bag";
        public const string kEventTom2UITouchButtonPillowFight = "button_pillow_fight";
        public const string kEventTom2UITouchButtonTom1App = "button_tom_1_app";
        public const string kEventTom2UITouchButtonBenFarts = "button_ben_farts";
        public const string kEventTom2Knockout = "Knockout";

        /// <summary>
        /// CuckooUse has two value sets: free and upgraded, then empty, normal and flame. The
        /// constant named Fire holds the text flame.
        /// </summary>
        public const string kEventTom2CuckooParamFree = "free";
        public const string kEventTom2CuckooParamUpgraded = "upgraded";
        public const string kEventTom2Cuckoo = "CuckooUse";
        public const string kEventTom2CuckooEmpty = "empty";
        public const string kEventTom2CuckooNormal = "normal";
        public const string kEventTom2CuckooFire = "flame";


        /// <summary>
        /// Lone event names with no key or value constants of their own.
        /// </summary>
        public const string kEventLogInToGameCenter = "GameCenterLogin";
        public const string kEventLogShowLeaderboard = "GameCenterShowLeaderboard";
        public const string kEventLogPurchaseCuckoos = "PurchaseCuckoos";


        /// <summary>
        /// Further touch values with no event or key constant placed in this group.
        /// </summary>
        public const string kEventUITouchPokeBellyLeft = "poke_belly_left";
        public const string kEventUITouchPokeBellyRight = "poke_belly_right";
        public const string kEventUITouchPokeTail = "poke_tail";
        public const string kEventUITouchPokeLegs = "poke_legs";
        public const string kEventUITouchPetting = "petting";
        public const string kEventUITouchPettingLoop = "petting_loop";
        public const string kEventUITouchPokeWindow = "poke_window";


        //--- Web Videos ----------
        public const string kEventMediaPreview = "VideoGallery";
        public const string kEventMediaPreviewParameter = "views";
        public const string kEventMediaPreviewViewsParameter_0 = "0";
        public const string kEventMediaPreviewViewsParameterLessThan_5 = "1-5";
        public const string kEventMediaPreviewViewsParameterLessThan_15 = "5-15";
        public const string kEventMediaPreviewViewsParameterLessThan_50 = "15-50";
        public const string kEventMediaPreviewViewsParameterMoreThan_50 = ">50";
        public const string kEventMediaPreviewFlags = "VideoGalleryFlags";
        public const string kEventMediaPreviewFlagsParameter = "flags";
        public const string kEventMediaPreviewFlagsParameterUp = "up";
        public const string kEventMediaPreviewFlagsParameterDown = "down";
        public const string kEventMediaPreviewFlagsParameterOffensive = "offensive";



        //Ads
        public const string adsEventIDFullPageAdShown = "FullPageAdShown";
        /// <summary>
        /// provider is the key for FullPageAdShown. The share-image event names after it stand
        /// alone.
        /// </summary>
        public const string adsParameterProvider = "provider";

        public const string eventShareImageViewOpened = "ShareImageViewOpened";
        public const string eventShareImageShared = "ShareImageShared";
        public const string eventShareWardrobeImageShared = "ShareWardrobeImageShared";
        public const string eventShareImageSharedSuccessfully = "ShareImageSharedSuccessfully";
        public const string eventShareImageAdditionalEvent = "ShareImageAdditionalEvent";

    }
}
