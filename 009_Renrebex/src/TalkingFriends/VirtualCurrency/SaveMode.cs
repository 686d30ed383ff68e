/*
 * Two save modes: Update and Adjusted.
 */
namespace Renrebex.TalkingFriends.VirtualCurrency
{
    public enum SaveMode
    {
        Update,
        Adjusted
    }
}
