namespace Renrebex.TalkingFriends.Events
{
    /// <summary>
    /// App-level event ids. CURRENCY_CHANGED is the balance event VcaManager fires; the others have
    /// ids of their own, apart from every CommonEvents id.
    /// </summary>
    public static class TalkingFriendsEvents
    {
        public const int CURRENCY_CHANGED = CommonEvents.VCA_BALANCE_CHANGED;
        public const int IAP_PURCHASE_COMPLETE = -203;
        public const int PUSH_SETTINGS_CHANGED = -154;
        public const int ASSETS_PRELOADED = -10141;
        public const int ON_EXIT_EVERYTHING_LOADED = -10142;
    }
}
