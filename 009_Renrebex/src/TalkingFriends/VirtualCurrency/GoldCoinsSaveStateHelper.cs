/*
 * Specializes VcaSaveStateHelper for gold coins and adds no behavior of its own.
 */
using Renrebex.TalkingFriends.Tasks;
using Renrebex.WinUtils.Log;

namespace Renrebex.TalkingFriends.VirtualCurrency
{
    public class GoldCoinsSaveStateHelper : VcaSaveStateHelper
    {
        public GoldCoinsSaveStateHelper() : base()
        {
        }
    }
}
