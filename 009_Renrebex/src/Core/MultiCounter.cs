/*
 * Keeps one count per caller id in a dictionary. Each per-caller method first creates a missing
 * entry at zero, so even a read registers the caller. GetCount() with no argument sums every
 * caller's count, which gives 0 when no caller has been seen.
 */
using System.Collections.Generic;
using System.Linq;

namespace Renrebex.Core
{
    public class MultiCounter
    {
        public int GetCount()
        {
            return callerCounters.Values.Sum();
        }

        public int GetCount(string callerId)
        {
            EnsureKeyExists(callerId);
            return callerCounters[callerId];
        }

        public int Increase(string callerId)
        {
            EnsureKeyExists(callerId);
            return callerCounters[callerId] = callerCounters[callerId] + 1;
        }

        public int Decrease(string callerId)
        {
            EnsureKeyExists(callerId);
            // The count stops at zero: decreasing a zero count leaves it unchanged and returns 0.
            if (callerCounters[callerId] > 0)
            {
                return callerCounters[callerId] = callerCounters[callerId] - 1;
            }
            return 0;
        }

        private void EnsureKeyExists(string callerId)
        {
            // If dictionary does not contain requested key, add it
            if (!callerCounters.ContainsKey(callerId)) {
                callerCounters[callerId] = 0;
            }
        }

        private Dictionary<string, int> callerCounters = new Dictionary<string, int>();
    }
}
