/*
 * Code-behind for the gold-coin purchase view. The constructor loads the XAML layout, and Init
 * accepts a state manager but does nothing with it.
 */
using Renrebex.TalkingFriends.Localization;
using Renrebex.TalkingFriends.Wardrobe.Model;
using Renrebex.UI;
using Renrebex.UI.State;
using Renrebex.UI.Themes;
using Renrebex.Utils;
using Newtonsoft.Json.Linq;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.ApplicationModel.Store;
using System.Runtime.InteropServices.WindowsRuntime;

namespace Renrebex.TalkingFriends.Wardrobe.View
{
	public sealed partial class WardrobeBuyGCView : UserControl
	{
		public WardrobeBuyGCView()
		{
			this.InitializeComponent();
		}

		public void Init(UiStateManager stateManager)
		{
		}


	}
}
