/*
 * Adapts the buy view for gold coins. When the control's CallerId is exactly "climber", it keeps
 * the base decision on ads and lists only paid items; for any other caller it hides the no-ads
 * header and lists every item. Each button gets a GoldCoinsBuyItemLogic built with this logic and
 * the purchase helper.
 */
using System.Collections.Generic;
using Renrebex.TalkingFriends.Iap;
using Renrebex.TalkingFriends.VirtualCurrency;
using Renrebex.UI;
using Renrebex.XAML;

namespace Renrebex.TalkingFriends.VirtualCurrency
{
    public class GoldCoinsBuyViewLogic : BuyIapViewLogicBase
    {
        /// <summary>
        /// The base class keeps its copies private, so these hold the same constructor arguments
        /// for use here; GetButtonLogic needs purchaseHelper.
        /// </summary>
        private readonly BuyIapControl buyView;
        private readonly VirtualCurrencyBuyState buyState;
        private readonly VirtualCurrencyPurchaseHelper purchaseHelper;

        private Dictionary<VirtualCurrencyBuyItem, BuyIapButton> itemButtonMap = new Dictionary<VirtualCurrencyBuyItem, BuyIapButton>(); 

        public GoldCoinsBuyViewLogic(BuyIapControl buyView, GoldCoinsBuyState buyState, VirtualCurrencyPurchaseHelper purchaseHelper) : base(buyView, buyState, purchaseHelper)
        {
            this.buyView = buyView;
            this.buyState = buyState;
            this.purchaseHelper = purchaseHelper;

            // The null check stops a missing CallerId from throwing, and the match is
            // case-sensitive. Example: "climber" gives ads as decided by the base and paid items
            // only; null or "Climber" gives no ads header and all items.
            var isCallerClimber = buyView.CallerId != null && buyView.CallerId.Equals("climber");

            if(!isCallerClimber)
                ShouldShowAds = false;

            ShowOnlyPaidItems = isCallerClimber;
        }

        protected override IBuyIapButtonLogic GetButtonLogic(VirtualCurrencyBuyItem buyItem)
        {
            return new GoldCoinsBuyItemLogic(buyItem, this, purchaseHelper);
        }
    }
}
