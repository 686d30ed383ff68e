/*
 * A set of add-on names; the params constructor skips entries StringUtils.HasText rejects and
 * collapses duplicates, while the copy constructor copies the given set unfiltered.
 */
using System.Collections.Generic;
using Renrebex.WinUtils.Utils;

namespace Renrebex.TalkingFriends.VirtualCurrency
{
    public class AddOnStock : HashSet<string>
    {
        public AddOnStock()
        {
        }

        public AddOnStock(AddOnStock stock) : base(stock)
        {
        }

        public AddOnStock(params string[] stock)
        {
            foreach (var addOn in stock)
                if (StringUtils.HasText(addOn))
                    Add(addOn);
        }
    }
}
