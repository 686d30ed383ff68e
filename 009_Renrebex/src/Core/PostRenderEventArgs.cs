/*
 * Event data holding two debug strings, which stay empty unless passed to the two-argument
 * constructor.
 */
using System;

namespace Renrebex.Core
{
    public class PostRenderEventArgs
    {
        public String DebugMessage1 = String.Empty;
        public String DebugMessage2 = String.Empty;

        public PostRenderEventArgs()
        {
        }

        public PostRenderEventArgs(String msg1, String msg2)
        {
            DebugMessage1 = msg1;
            DebugMessage2 = msg2;
        }
    }
}
