/*
 * Caps the debug log at 1000 messages by dropping the oldest entry whenever an Add pushes the
 * count over the limit.
 */
using System.Collections.ObjectModel;

namespace Renrebex.Ads
{
    public sealed class DebugMessageList : ObservableCollection<DebugMessage>
    {
        const int MESSAGES_LIMIT = 1000;

        /// <summary>
        /// Hides rather than overrides the base Add, so the cap applies only to calls made through
        /// a DebugMessageList reference.
        /// </summary>
        public void Add(DebugMessage item)
        {
            base.Add(item);

            if (this.Count > MESSAGES_LIMIT)
                this.RemoveAt(0);
        }
    }
}
