/*
 * Shows a modal text notification that closes itself after a delay or when tapped. Show creates
 * the control, sets its text and direction, pauses touch processing, shows it modally and fades it
 * in. It then starts a task that calls Hide on the main thread after the fade time plus the
 * duration, which defaults to 10 seconds. The closed flag makes the timer and the tap handler hide
 * the popup only once.
 */
using Renrebex.Core;
using Renrebex.Navigation;
using Renrebex.UI;
using Renrebex.UI.Animations;
using Renrebex.UI.Themes;
using Renrebex.Utils;

using Windows.UI.Popups;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Input;

using Renrebex.TalkingFriends.Localization;
using System.Threading.Tasks;

namespace Renrebex.XAML
{
    public sealed partial class PopupNotification : UserControl
    {
        private bool closed = false;

        public PopupNotification()
        {
            this.InitializeComponent();
            // Theme background image and text color are applied as soon as the control is built.
            this.ApplyStyles();
        }

        /// <summary>
        /// Reads and writes the inner text element directly, so setting it updates what is
        /// displayed.
        /// </summary>
        public string Text { get { return this.TextElement.Text; } set { this.TextElement.Text = value; } }

        public static async Task<bool> Show(string text, int durationInMiliseconds = 10000)
        {
            PopupNotification notification = new PopupNotification();

            notification.FlowDirection = LocalizationManager.FlowDirection;

            notification.Text = text;

            AppManager.StopTouchProcessing("PopupNotificationOnScreen");
            NavigationManager.ShowAsModal(notification);

            AnimationHelper.CreateOpacityAnimation(notification, 0.0f, 1.0f, 300, EasingFunction.SineEaseIn);

            Task.Run(async () =>
            {
                // 300 ms for the fade-in is added to the requested display time.
                await Task.Delay(300 + durationInMiliseconds);
                // Hide runs on the main thread because it changes UI state.
                CommonUtils.RunOnMainThreadAsync(() => notification.Hide());
            });

            return true;
        }

        private void ApplyStyles()
        {
            UITheme.AssignSource(this.BackgroundElement, UITheme.PopupNotificationBackgroundUri);
            UITheme.AssignForegroundColor(this.TextElement, UITheme.PopupNotificationTextColor);
        }

        private void TapBackgroundGrid(object sender, object args)
        {
            this.Hide();
        }

        private void Hide()
        {
            // Double check around the lock, so a tap and the timer cannot both hide the popup and
            // restart touch twice.
            if (closed == false)
            {
                bool success = false;

                //Close only once
                lock (this)
                {
                    if (closed == false)
                    {
                        closed = true;
                        success = true;
                    }
                }

                if (success)
                {
                    AnimationHelper.CreateOpacityAnimation(this, 1.0f, 0.0f, 300, EasingFunction.SineEaseIn);
                    NavigationManager.HideModalUserControl(this);
                    // Uses the same key that Show passed to StopTouchProcessing.
                    AppManager.StartTouchProcessing("PopupNotificationOnScreen");
                }
            }
        }
    }
}
