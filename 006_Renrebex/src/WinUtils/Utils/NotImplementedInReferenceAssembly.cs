using System;

namespace Renrebex.WinUtils.Utils
{
    /// <summary>
    /// Thrown when a factory has no platform implementation to hand out.
    /// </summary>
    public class NotImplementedInReferenceAssembly : NotImplementedException
    {
        public NotImplementedInReferenceAssembly()
            : base("This functionality is not implemented for the current platform.")
        {
        }
    }
}
