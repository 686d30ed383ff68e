/*
 * Purchase results: purchased, canceled, error, or none.
 */
namespace Renrebex.TalkingFriends.Billing
{
    public enum PurchaseState
    {
        PURCHASED,
        CANCELED,
        ERROR,
        NONE
    }
}
