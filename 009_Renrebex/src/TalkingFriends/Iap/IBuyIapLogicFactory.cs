/*
 * Exposes a balance and creates view logic for a given BuyIapControl.
 */
using Renrebex.TalkingFriends.Billing;
using Renrebex.XAML;

namespace Renrebex.TalkingFriends.Iap
{
    public interface IBuyIapLogicFactory
    {
        int Balance { get; }

        IBuyIapViewLogic CreateBuyIapViewLogicInstance(BuyIapControl buyView);
    }
}
