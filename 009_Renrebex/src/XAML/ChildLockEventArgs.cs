using System;

namespace Renrebex.XAML
{
    /// <summary>
    /// Finished event payload of the child lock popup, carrying how it ended.
    /// </summary>
    public class ChildLockEventArgs : EventArgs
    {
        public ChildLockEventArgs(ChildLockResult result)
        {
            Result = result;
        }

        public ChildLockResult Result { get; private set; }
    }
}
