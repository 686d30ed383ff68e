namespace Renrebex.TalkingFriends.Events
{
    /// <summary>
    /// Virtual currency event ids; BalanceUpdated carries a VcaBalanceChangeEvent.
    /// </summary>
    public static class VirtualCurrencyEvents
    {
        public const int BalanceUpdated = CommonEvents.VCA_BALANCE_CHANGED;
    }
}
