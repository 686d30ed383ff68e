/*
 * Builds the buy-screen logic for gold coins from shared collaborators passed in once. Each
 * request creates a new buy state around the same purchase helper and joins it to the given
 * control. The factory also exposes the live coin balance from the account manager.
 */
using Renrebex.TalkingFriends.Iap;
using Renrebex.WinUtils.Utils;
using Renrebex.XAML;

namespace Renrebex.TalkingFriends.VirtualCurrency
{
    public class GoldCoinsBuyLogicFactory : IBuyIapLogicFactory
    {
        private IapPackManager iapPackManager;
        private GoldCoinsManager vcaManager;
        private GoldCoinsPurchaseHelper purchaseHelper;

        public GoldCoinsBuyLogicFactory(IapPackManager iapPackManager, GoldCoinsManager vcaManager, GoldCoinsPurchaseHelper purchaseHelper)
        {
            this.iapPackManager = iapPackManager;
            this.vcaManager = vcaManager;
            this.purchaseHelper = purchaseHelper;
        }

        /// <summary>
        /// Reads through to the manager's current account on every access, so it reflects credits
        /// and debits made after construction.
        /// </summary>
        public int Balance
        {
            get
            {
                return vcaManager.Account.Balance;
            }
        }

        /// <summary>
        /// Each call creates a fresh buy state, so item lists prepared for one view are not shared
        /// with another. Both objects hold the same purchase helper instance.
        /// </summary>
        public IBuyIapViewLogic CreateBuyIapViewLogicInstance(BuyIapControl buyView)
        {
            GoldCoinsBuyState buyState = new GoldCoinsBuyState(purchaseHelper);
            return new GoldCoinsBuyViewLogic(buyView, buyState, purchaseHelper);
        }
    }
}
