/*
 * Turns the image button into an info button whose press-down either toggles a child-mode overlay
 * or opens the info popup. OpenInfoMenu blocks repeated entry with a flag, leaves the "InfoMenu"
 * game screen, awaits the popup, re-enters the screen and notifies the app manager. It then shows
 * a bubble if child mode was switched on while the menu was open.
 */
namespace Renrebex.UI
{
	using Renrebex.Core;
	using Renrebex.TalkingFriends;
	using Renrebex.TalkingFriends.Localization;
	using Renrebex.Utils;
	using Renrebex.XAML;
	using System.Threading.Tasks;
	using Windows.UI.Xaml;

	public class InfoButton : ImageButton
    {
        private ChildModeOff childModeControl;

        private bool pressed;

        /// <summary>
        /// When true, press-downs do nothing here, though PressedDown still reaches any other
        /// subscribers.
        /// </summary>
        public bool PreventDefaults
        { get; set; }

        public ChildModeOff ChildModeOffUI
        {
            get
            {
                return this.childModeControl;
            }

            set
            {
                this.childModeControl = value;
                if (this.childModeControl != null)
                {
                    // The overlay starts visible only when child mode is on at the moment it is
                    // attached.
                    this.childModeControl.Visibility = TalkingFriendsApplicationSettings.IsChildMode ? Visibility.Visible : Visibility.Collapsed;
                }
            }
        }

        public InfoButton()
        {
            this.DefaultStyleKey = typeof(InfoButton);

            this.PressedDown += OpenInfo;
        }

        private async void OpenInfo(object sender, object e)
        {
            if (this.PreventDefaults)
            {
                return;
            }

            if (this.ChildModeOffUI != null && TalkingFriendsApplicationSettings.IsChildMode)
            {
                // In child mode the press toggles the overlay instead of opening the menu.
                this.ChildModeOffUI.Visibility = this.ChildModeOffUI.Visibility == Visibility.Visible ? Visibility.Collapsed : Visibility.Visible;
                return;
            }

            await this.OpenInfoMenu();
        }

        public async Task OpenInfoMenu()
        {
            // Blocks a second open while one is pending or showing, including during the 200 ms
            // delay.
            if (pressed)
                return;

            pressed = true;
            await Task.Delay(200);

            // Captured before the popup so that child mode turned on inside the menu can be
            // detected afterwards.
            bool wasInChildMode = TalkingFriendsApplicationSettings.IsChildMode;

            AppManager.LeaveGameScreen("InfoMenu");
            Info info = new Info();
            await info.ShowAsPopupAsync(0, true);
            AppManager.EnterGameScreen("InfoMenu");
            AppManager.InfoMenuClosed(this);
            pressed = false;
            if (TalkingFriendsApplicationSettings.IsChildMode && !wasInChildMode)
            {
                await PopupNotification.Show(LocalizationManager.ChildmodeBubble, 10000);
            }
        }
    }
}
