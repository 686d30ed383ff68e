/*
 * Settings that a change can refer to. Values run in declaration order, so a member inserted in
 * the middle renumbers every member after it.
 */
namespace Renrebex.TalkingFriends
{
    public enum SettingsProperty
    {
        ChildMode,
        Violence,
        PushNotifications,
        LongerListening,
        UserRecordedVideos,
        ClearLoginData,
        SuperstarToys,
        SubscribedToNewsLetter,

        DeleteLocalSettings, /* Debug/Test */
        Custom, /* Project specific settings */
        Unknown,
        DebugMode,
        StackTraceMode,
        ShowDebugPopups,
        MemoryLabel,
        CustomDebug, /* Project specific debug settings */
        Language,
        /// <summary>
        /// Notifications is an alias with the same value as PushNotifications, so the two compare
        /// equal and ToString may print either name.
        /// </summary>
        Notifications = PushNotifications
    }
}
