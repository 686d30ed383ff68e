/*
 * Collects the string keys that the app reports to its analytics service: event names, and the
 * parameter names and values sent with them. The class only declares public constants and inherits
 * from AppleConstants, so callers can reach both sets through AppleConstantsExtended. C# const
 * strings are copied into calling code at compile time. Editing a value here therefore reaches
 * other assemblies only after they are rebuilt.
 */
namespace Renrebex.FunNetwork {
    public class AppleConstantsExtended : AppleConstants {

        // FlurryEvent
        public const string kFlurryEventGridShown = "GridShown";
        public const string kFlurryEventGridClosed = "GridClosed";

        // FlurryParameter
        public const string kEventNewsParameterShown = "NewsShown";
        /// <summary>
        /// Both MMS constants hold the same "mms" string, so a report entry cannot show which of
        /// the two a caller used.
        /// </summary>
        public const string kEventShareActionSheetMMS = "mms";
        public const string kEventSharedViaMMS = "mms";
        /// <summary>
        /// PromoUrl is the event name, and the next two constants name its parameters, so they mean
        /// something only alongside this event.
        /// </summary>
        public const string kEventPromoUrl = "PromoUrl";
        public const string kEventPromoUrlParameterAccepted = "accepted";
        public const string kEventPromoUrlParameterVideoShownUrl = "url";
        /// <summary>
        /// The offers_ prefix groups these keys together in reports, and the clips_ and misc_
        /// constants further down follow the same prefix scheme.
        /// </summary>
        public const string kEventOffersRequested = "offers_offersRequested";
        public const string kEventOffersProvider = "offers_offersProvider";
        public const string kEventOffersReceived = "offers_offersProvider";
        public const string kEventOffersNReceived = "offers_numOffersReceived";
        public const string kEventOfferClicked = "offers_offerClicked";
        public const string kEventRewardReceived = "offers_rewardReceived";
        public const string kEventOffersReceivedNone = "offers_offersReceivedNone";
        public const string kEventOffersReceivedNoneTimeout = "offers_offersReceivedNoneTimeout";
        public const string kEventSharedParameterLink = "link";
        public const string kEventShareActionSheetLinkParameter = "link";
        public const string kEventAddonBuy = "AddonBuy";
        public const string kEventAddonRecycle = "AddonRecycle";
        public const string kEventAddonShare = "AddonShare";
        public const string kEventAddonParameter = "addon";
        public const string kEventChatSession = "ChatSession";
        /// <summary>
        /// These keys name parameters of ChatSession, and the numbers sent under them are produced
        /// by callers, not here.
        /// </summary>
        public const string kEventChatSessionParameterLength = "lengthLog2";
        public const string kEventChatSessionParameterInputs = "inputsLog2";
        public const string kEventPuzzleTileCompleted = "PuzzleTileCompleted";
        public const string kEventPuzzleTileCompletedParameterTile = "tile";
        public const string kEventPuzzleShared = "PuzzleShared";
        public const string kEventPuzzleSharedParameterLibrary = "library";
        public const string kEventPuzzleSharedParameterFacebook = "facebook";
        public const string kEventPuzzleSharedParameterRenren = "renren";
        public const string kEventToiletGame = "ToiletGame";
        public const string kEventToiletGameParameterRegular = "regular";
        public const string kEventToiletGameParameterChild = "child";
        public const string kEventWheelOfFortune = "WheelOfFortune";
        public const string kEventWheelOfFortuneParameterDaily = "daily";
        public const string kEventWheelOfFortuneParameterPush = "push";
        /// <summary>
        /// DailyReminderRewarded has an hour parameter key, while DailyReminderSet has no parameter
        /// key declared in this class.
        /// </summary>
        public const string kEventDailyReminderSet = "DailyReminderSet";
        public const string kEventDailyReminderRewarded = "DailyReminderRewarded";
        public const string kEventDailyReminderRewardedParameterHour = "hour";
        public const string kEventToothbrushTimer = "ToothbrushTimer";
        public const string kEventToothbrushTimerParameterTime = "time";
        /// <summary>
        /// The JALNERIA pair is reported as OfferClicked and OfferRewarded, not under the offers_
        /// names above, so the two sets stay apart in the data.
        /// </summary>
        public const string kEventO7RewardClicked = "OfferClicked";
        public const string kEventO7RewardReceived = "OfferRewarded";
        public const string kEventO7RewardParamName = "pack";
        public const string kEventFaceGesture = "FaceGesture";
        public const string kEventFaceGestureParameter = "gesture";
        public const string kEventPhotoSent = "PhotoSent";
        public const string kEventPhotoSentParameterRetakesCount = "retakesCount";
        public const string kEventPhotoSentParameterLog2captureTime = "log2captureTime";
        public const string kEventPhotosClosed = "PhotosClosed";
        public const string kEventPhotosClosedParameterNumberViewed = "numberViewed";
        public const string kEventPhotosClosedParameterNumberLiked = "numberLiked";
        public const string kEventLikeViewShown = "LikeViewShown";
        public const string kEventLikeViewShownParameterDidLike = "didLike";
        public const string kEventFirstPhotoSent = "FirstPhotoSent";
        public const string kEventFirstPhotoSentParameterNumberOfSessionBeforeSend = "numberOfSessionBeforeSend";
        public const string kEventUserGender = "UserGender";
        public const string kEventUserGenderParameterSex = "sex";
        public const string kEventClipsRewardReceived = "clips_rewardReceived";
        public const string kEventClipsProvider = "clips_clipsProvider";
        public const string kEventMiscRewardReceived = "misc_rewardReceived";
        /// <summary>
        /// This value starts with misc_reward rather than misc_misc, so reports list it under a
        /// name that does not mirror the constant name or the clips_ pattern.
        /// </summary>
        public const string kEventMiscProvider = "misc_rewardProvider";
        public const string kEventChildMode = "ChildMode";
        public const string kEventChildModeParameterFirstStart = "firstStart";
        public const string kEventChildModeParameterSwitch = "switch";
        public const string kEventInAppFirstTime = "InAppFirstTime";
        public const string kEventInAppFirstTimeParameterTimeBeforePurchase = "timeBeforePurchase";
        public const string kEventInAppFirstTimeParameterPurchaseOpen = "purchaseOpen";
        public const string kEventShopButton = "ShopButton";
        public const string kEventShopGate = "ShopGate";
        public const string kEventShopGatePassParam = "pass";
        /// <summary>
        /// Rate2RatingScr, Rate2CommentScr and Rate2StoreScr name three rating screens, and the two
        /// parameter keys and four action strings below go with them.
        /// </summary>
        public const string kEventRate2RatingScr = "Rate2RatingScr";
        public const string kEventRate2CommentScr = "Rate2CommentScr";
        public const string kEventRate2StoreScr = "Rate2StoreScr";
        public const string kEventRate2ParameterAction = "action";
        public const string kEventRate2ParameterRating = "rating";
        /// <summary>
        /// The next four strings are named as values for the action parameter, not as keys, so they
        /// are sent as data under "action".
        /// </summary>
        public const string kEventRate2ActionRate = "rate";
        public const string kEventRate2ActionClose = "close";
        public const string kEventRate2ActionSent = "sent";
        public const string kEventRate2ActionRatedButClosed = "rated_but_closed";

        // FlurryGameCenterParameter
        public const string kFlurryEventAchievement = "Achievement";
        public const string kFlurryEventLeaderboard = "Leaderboard";

        // FlurryIAPParameter
        public const string kFlurryEventInAppPurchaseBuy = "InAppPurchaseStarted";
        public const string kFlurryEventInAppPurchaseBought = "InAppPurchaseCompleted";
    }
}
