/*
 * Logic behind a BuyIapButton: set it up, update it, and handle a click asynchronously.
 */
using System.Threading.Tasks;
using Renrebex.UI;

namespace Renrebex.TalkingFriends.Iap
{
    public interface IBuyIapButtonLogic
    {
        void Init(BuyIapButton button);

        void Update(BuyIapButton button);

        Task Clicked();
    }
}
