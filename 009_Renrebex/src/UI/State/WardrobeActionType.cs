/*
 * Actions in wardrobe navigation and add-on handling: moving forward, back and closing, opening
 * categories, buying, installing, updating, equipping, recycling and sharing add-ons, plus
 * currency and offer screens.
 */
namespace Renrebex.UI.State
{
    public enum WardrobeActionType
    {
        Forward,

        ForwardChild,

        Back,

        Close,

        ForwardDirect,

        OpenCategory,

        OpenAddon,

        BuyAddon,

        InstallAddon,

        UpdateAddon,

        EquipAddon,

        UnequipAddon,

        RecycleAddon,

        ShareAddon,

        OpenBuyGc,

        OpenBuyGcChild,

        BuyGcItem,

        OpenOffers,

        OfferClick,

        OpenItemUrl,

        JumpToOffers
    }
}
