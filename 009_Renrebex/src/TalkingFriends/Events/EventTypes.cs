namespace Renrebex.TalkingFriends.Events
{
    /// <summary>
    /// UI event ids. CloseVirtualCurrencyView asks an open coin view to close.
    /// </summary>
    public static class EventTypes
    {
        public const int CloseVirtualCurrencyView = -401;
    }
}
