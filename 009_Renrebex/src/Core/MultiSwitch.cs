/*
 * Keeps one on/off flag per caller id, created as false the first time any per-caller method sees
 * that id. IsSet() with no argument is true while at least one caller has set its flag and not
 * reset it, so several callers can hold the switch on independently.
 */
using System.Collections.Generic;
using System.Linq;
using Renrebex.WinUtils.Log;

namespace Renrebex.Core
{
    public class MultiSwitch
    {
        public bool IsSet()
        {
            return callerFlags.Values.Any(value => value);
        }

        public bool IsSet(string callerId)
        {
            EnsureKeyExists(callerId);
            return callerFlags[callerId];
        }

        public void Set(string callerId)
        {
            EnsureKeyExists(callerId);
            callerFlags[callerId] = true;
        }

        public void Reset(string callerId)
        {
            EnsureKeyExists(callerId);
            callerFlags[callerId] = false;
        }

        private void EnsureKeyExists(string callerId)
        {
            // If dictionary does not contain requested key, add it
            if (!callerFlags.ContainsKey(callerId)) {
                callerFlags[callerId] = false;
            }
        }
                     
        private Dictionary<string, bool> callerFlags = new Dictionary<string, bool>();
    }
}
