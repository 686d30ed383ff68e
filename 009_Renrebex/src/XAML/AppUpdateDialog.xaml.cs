/*
 * A tappable update notice popup whose top row height comes from the shared static TopOffset and
 * whose text, images and colors come from localization and theme settings. ShowAsync animates the
 * grid and starts a seven-second timer that closes the popup. A tap on the grid closes it and
 * opens the stored URI if there is one. Close raises Finished at most once, so the timer and a tap
 * cannot both report completion.
 */
using System;
using System.Threading.Tasks;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Input;
using Renrebex.UI.Themes;
using Renrebex.UI.Animations;
using Renrebex.Utils;
using Renrebex.TalkingFriends.Localization;

namespace Renrebex.XAML
{
    public sealed partial class AppUpdateDialog : UserControl, ISimplePopup
    {
        private Uri uri;
        
        /// <summary>
        /// Set by the first Close call; later calls then do nothing.
        /// </summary>
        private bool closed = false;
        public event EventHandler Finished;

        /// <summary>
        /// Read only in the constructor, so a change affects only dialogs created afterwards.
        /// </summary>
        public static double TopOffset { get; set; }

        private double TopRowOffset
        {
            get { return topRow.Height.Value; }
            set { topRow.Height = new Windows.UI.Xaml.GridLength(value); }
        }

        public AppUpdateDialog(Uri uri)
        {
            this.uri = uri;

            this.InitializeComponent();
            // Must follow InitializeComponent, which creates topRow.
            this.TopRowOffset = AppUpdateDialog.TopOffset;
            this.LocalizeComponent();
            this.ApplyStyles();

            this.MainGrid.PointerPressed += this.DialogTap;
        }

        public void Close()
        {
            if (!this.closed)
            {
                this.closed = true;
            
                if (this.Finished != null)
                {
                    this.Finished(this, EventArgs.Empty);
                }
            }
        }

        public async Task<bool> ShowAsync()
        {
            AnimationHelper.CreateTranslateAnimation(this.MainGrid, 0, -200, 0, 0, 2000, EasingFunction.Linear, EasingFunction.Linear);  
            
            // The delay runs off the UI thread. The closed check skips the work after a tap, and
            // Close is sent to the main thread.
            new Task(new Action(async () => {
                await Task.Delay(7000);
                if (!this.closed)
                {
                    CommonUtils.RunOnMainThreadAsync(this.Close);
                }
            })).Start();

            return true;
        }

        public async Task<bool> HideAsync()
        {
            return true;
        }

        private void LocalizeComponent()
        {
            this.TitleTextBlock.Text = LocalizationManager.AppUpdateDialogTitle;
            this.ButtonTextBlock.Text = LocalizationManager.AppUpdateDialogButton;
        }

        private void ApplyStyles()
        {
            UITheme.AssignSource(this.BackgroundElement, UITheme.AppUpdateDialogBackgroundUri);
            UITheme.AssignSource(this.IconElement, UITheme.AppUpdateDialogIconUri);
            UITheme.AssignSource(this.ButtonIconElement, UITheme.AppUpdateDialogButtonIconUri);
            
            UITheme.AssignForegroundColor(this.TitleTextBlock, UITheme.AppUpdateDialogTitleTextColor);
            UITheme.AssignForegroundColor(this.ButtonTextBlock, UITheme.AppUpdateDialogButtonTextColor);
        }

        private async void DialogTap(object sender, PointerRoutedEventArgs e)
        {
            // Stops the press from routing on to parent elements.
            e.Handled = true;
          
            // Finished fires before the launch is awaited.
            this.Close();
          
            // With a null URI, a tap only closes the popup.
            if (this.uri != null)
            {
                await Windows.System.Launcher.LaunchUriAsync(this.uri);
            }
        }
    }
}
