using System.Collections.Generic;
using System.Linq;

namespace Renrebex.WinUtils.Utils
{
    public static class CollectionUtils
    {
        /// <summary>
        /// True for no collection or one without items.
        /// </summary>
        public static bool IsEmpty<T>(this IEnumerable<T> collection)
        {
            return collection == null || !collection.Any();
        }
    }
}
