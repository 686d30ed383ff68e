/*
 * Code-behind for a user control that only loads its XAML-defined layout.
 */
using Windows.UI.Xaml.Controls;

using Renrebex.UI;

namespace Renrebex.TalkingFriends.Wardrobe.View
{
    public sealed partial class WardrobeBuyGCItemView : UserControl
    {
        public WardrobeBuyGCItemView()
        {
            this.InitializeComponent();
        }

    }
}
