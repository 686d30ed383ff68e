/*
 * A popup overlay that lets the user toggle child mode with a switch, saving the change only after
 * a child-lock popup returns a zero result. While the overlay is visible, touch processing is
 * paused under a named key. When it collapses, touch processing resumes, and each visibility
 * change first resyncs the switch with the stored setting. Tapping the background hides the
 * overlay.
 */
using System;
using System.Runtime.InteropServices.WindowsRuntime;
using Windows.Foundation;
using Windows.Foundation.Collections;
using Windows.UI.Popups;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Controls.Primitives;
using Windows.UI.Xaml.Data;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Media.Animation;
using Windows.UI.Xaml.Navigation;

using Renrebex.TalkingFriends;
using Renrebex.UI;
using Renrebex.Utils;

namespace Renrebex.XAML
{
    public sealed partial class ChildModeOff : UserControl
    {
        public static readonly DependencyProperty IsVisibleProperty = DependencyProperty.Register("IsVisible", typeof(bool), typeof(ChildModeOff), null);

        /// <summary>
        /// Setting this replaces the row height with an absolute pixel GridLength, so a star or
        /// auto row becomes fixed.
        /// </summary>
        public double TopOffset
        {
            get { return topRow.Height.Value; }
            set { topRow.Height = new GridLength(value); }
        }

        public double LeftOffset
        {
            get { return leftColumn.Width.Value; }
            set { leftColumn.Width = new GridLength(value); }
        }

        public ChildModeOff()
        {
            InitializeComponent();
            // Routes every Visibility change to VisibilityChanged, which keeps touch pausing in
            // step with whether the overlay is shown.
            FrameworkElementExtensions.RegisterForNotification(this, "Visibility", VisibilityChanged);
            SwitchButton.State = TalkingFriendsApplicationSettings.IsChildMode;
            LocalizeComponent();
            ApplyStyles();
        }

        private void LocalizeComponent()
        {
            DescriptionText.Text = TalkingFriends.Localization.LocalizationManager.ChildmodeTitle;
        }

        private void ApplyStyles()
        {
            Renrebex.UI.Themes.UITheme.AssignSource(BackgroundElement, Renrebex.UI.Themes.UITheme.PopupNotificationBackgroundUri);
            Renrebex.UI.Themes.UITheme.AssignForegroundColor(DescriptionText, Renrebex.UI.Themes.UITheme.PopupNotificationTextColor);
        }

        private void VisibilityChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            SwitchButton.State = TalkingFriendsApplicationSettings.IsChildMode;
            if (Visibility == Visibility.Visible)
            {
                // The same key string is passed when starting again, so the pause and resume are
                // paired.
                Core.AppManager.StopTouchProcessing("ChildModeOffSwitchOnScreen");
            }
            else
            {
                Core.AppManager.StartTouchProcessing("ChildModeOffSwitchOnScreen");
            }
        }

        private async void SwitchButtonChangedState(object sender, object args)
        {
            SwitchButton target = sender as SwitchButton;
            if (target != null) 
            {
                var lockScreen = new ChildLockControl();
                await lockScreen.ShowAsPopupAsync(0, true);
                // A zero result commits the switch's new state, so flipping it to true stores
                // IsChildMode as true. Any other result puts the switch back to the stored value.
                if (Convert.ToInt32(lockScreen.Result) == 0)
                {
                    TalkingFriendsApplicationSettings.IsChildMode = target.State;
                }
                else
                {
                    target.State = TalkingFriendsApplicationSettings.IsChildMode;
                }
            }
        }

        private void TapBackgroundGrid(object sender, object args)
        {
            // Collapsing fires VisibilityChanged, which resumes touch processing.
            Visibility = Visibility.Collapsed;
        }

        private void PreventBackgroundTap(object sender, PointerRoutedEventArgs e)
        {
            // Marking the event handled stops it routing further up the tree.
            e.Handled = true;
        }
    }
}
