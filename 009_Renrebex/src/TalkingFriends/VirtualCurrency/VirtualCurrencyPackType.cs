/*
 * Sources and sizes of virtual currency packs: first-install and daily grants, push and social
 * rewards, subscriptions, offers, clips, wheel, unlock, purchase, and sizes from Stack to Vault
 * and Small to Big. Values follow declaration order.
 */
namespace Renrebex.TalkingFriends.VirtualCurrency
{
    public enum VirtualCurrencyPackType
    {
        FirstInstall,

        Daily,

        Push,

        DailyReminder,

        FacebookLike,

        TwitterFollow,

        YoutubeSubscribe,

        SubscribeToNewsletter,

        SubscribeToPush,

        Offer,

        Clip,

        OfferWall,

        WheelOfFortune,

        Unlock,

        Infinity,

        Purchase,

        Stack,

        Pouch,

        Bag,

        Chest,

        Vault,

        Small,

        Medium,

        Big
    }
}
