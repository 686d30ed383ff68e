/*
 * Turns store packs into gold-coin purchase rows for the generic buy state. The pack id is looked
 * up as a gold-coin pack. A row is produced only for the five sized pack types that have a
 * positive amount. Any other case yields null, and the base's PrepareBuyItems drops those nulls.
 */
using Renrebex.TalkingFriends.Iap;

namespace Renrebex.TalkingFriends.VirtualCurrency
{
    public class GoldCoinsBuyState : VirtualCurrencyBuyState
    {
        public GoldCoinsBuyState(GoldCoinsPurchaseHelper purchaseHelper) : base(purchaseHelper)
        {

        }

        protected override VirtualCurrencyPack GetPack(IapPack iapPack)
        {
            return GoldCoinsPack.ValueFromId(iapPack.Id);
        }

        /// <summary>
        /// Returns null in three cases: when the looked-up pack is not a GoldCoinsPack (including a
        /// null lookup), when its type is outside the five sizes, or when the helper reports no
        /// usable amount.
        /// </summary>
        protected override VirtualCurrencyBuyItem GetBuyItem(VirtualCurrencyPack vcPack, IapPack iapPack)
        {
            string packId = iapPack.Id;

            GoldCoinsPack pack = vcPack as GoldCoinsPack;
            if (pack != null)
            {
                switch (pack.PackType)
                {
                    case VirtualCurrencyPackType.Stack:
                    case VirtualCurrencyPackType.Pouch:
                    case VirtualCurrencyPackType.Bag:
                    case VirtualCurrencyPackType.Chest:
                    case VirtualCurrencyPackType.Vault:
                        int? packAmount = PurchaseHelper.GetPackItemAmount(pack);
                        // A missing amount and a zero or negative amount are handled the same way.
                        // For example, a Pouch whose amount comes back as 0 gives null and is left
                        // off the list.
                        if (!packAmount.HasValue || packAmount <= 0)
                        {
                            return null;
                        }
                        string price = PurchaseHelper.GetPackPrice(pack);
                        // The price and amount text come from the helper for this pack. The amount
                        // is passed as the nullable value already checked to be positive.
                        return new VirtualCurrencyBuyItem(price, packAmount, pack, PurchaseHelper.GetPackItemAmountText(pack));
                    default:
                        return null;
                }
            }
            return null;
        }
    }
}
