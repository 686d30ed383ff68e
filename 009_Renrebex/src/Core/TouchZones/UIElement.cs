/*
 * Holds only a settable display position, with no other state, behaviour or validation.
 */
using Windows.UI.Xaml;
using Windows.UI.Xaml.Input;
using PlatformPCL.Display;
using Renrebex.Core.Gamelogic;
using Windows.UI.Xaml.Controls;
using Renrebex.Utils;
using Windows.UI.Xaml.Navigation;
using Renrebex.Core.Utils;
using Renrebex.TalkingFriends;
using Windows.UI.Input;


namespace Renrebex.Core.TouchZones
{
    public class UIElement
    {
        public Point DisplayPosition { get; set; }
    }
}
