/*
 * A popup form for a video upload. It shows title and description boxes, prefilled from the grid's
 * video share texts or from localized fallbacks, and reports how the user left through ShareResult
 * and the Finished event. Both buttons pass through one shared flag under a lock, so a second
 * press is ignored while one is being handled. Pressing upload with either field empty shows a
 * system message without raising Finished; otherwise Finished fires with UploadPressed. ShowAsync
 * and HideAsync run a 300 ms opacity fade and complete after that delay.
 */
using System;
using System.Runtime.InteropServices.WindowsRuntime;
using System.Threading.Tasks;
using Windows.Foundation;
using Windows.Foundation.Collections;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Controls.Primitives;
using Windows.UI.Xaml.Data;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Media.Animation;
using Windows.UI.Xaml.Navigation;
using Renrebex.FunNetworks.Grid;
using Renrebex.TalkingFriends.Localization;
using Renrebex.UI;
using Renrebex.UI.Animations;
using Renrebex.UI.Themes;
using Renrebex.Utils;

namespace Renrebex.XAML
{
    public sealed partial class YouTubeShare : UserControl, ISimplePopup
    {
        /// <summary>
        /// Guards buttonPressed. Both press handlers take this lock before they test and set the
        /// flag.
        /// </summary>
        private readonly object buttonPressedLock;
        /// <summary>
        /// Set by the first accepted press. Cancel never clears it, so once closed the popup
        /// ignores further presses; upload clears it when its handling ends.
        /// </summary>
        private bool buttonPressed;

        public event EventHandler Finished;

        public YouTubeShare()
        {
            InitializeComponent();
            buttonPressedLock = new object();
            LocalizeComponent();
            ApplyStyles();
        }

        public string Title
        {
            get
            {
                return TitleInputElement.Text;
            }
            set
            {
                TitleInputElement.Text = value;
            }
        }

        public string Description
        {
            get
            {
                return DescriptionInputElement.Text;
            }
            set
            {
                DescriptionInputElement.Text = value;
            }
        }

        private void ApplyStyles()
        {
            UITheme.AssignSource(CloseButton, UITheme.DefaultCloseButtonUri);
            UITheme.AssignSource(BackgroundImage, UITheme.DefaultPlatformDialogBackgroundUri);

            UITheme.AssignForegroundColor(UploadButton, UITheme.DefaultButtonTextColor);
            UITheme.AssignSource(UploadButton, UITheme.DefaultButtonBackgroundUri);

            UITheme.AssignForegroundColor(DescriptionTextElement, UITheme.DefaultTitleTextColor);
            UITheme.AssignForegroundColor(TitleTextElement, UITheme.DefaultTitleTextColor);
        }

        public YouTubeShareResult ShareResult { get; private set; }

        private void LocalizeComponent()
        {
            ContentStackPanel.FlowDirection = LocalizationManager.FlowDirection;

            string shareTitleText = GridManager.Instance.GetShareText("video", "VIDEOTITLE");
            TitleTextElement.Text = LocalizationManager.YtFieldTitle;
            // If the share text for video and VIDEOTITLE is blank or whitespace, the box falls
            // back to the literal text Title.
            TitleInputElement.Text = !string.IsNullOrWhiteSpace(shareTitleText) ? shareTitleText : "Title";

            string shareDescriptionText = GridManager.Instance.GetShareText("video", "YT");
            DescriptionTextElement.Text = LocalizationManager.YtFieldDescription;
            DescriptionInputElement.Text = !string.IsNullOrWhiteSpace(shareDescriptionText) ? shareDescriptionText : LocalizationManager.YtFieldDescriptionHint;

            UploadButton.Text = LocalizationManager.RecorderMenuYoutubeUploadButton;
        }

        private void CloseButtonPressed(object sender, object e)
        {
            lock (buttonPressedLock)
            {
                if (buttonPressed)
                {
                    return;
                }
                buttonPressed = true;
            }

            // Set before Finished is raised, so handlers that read ShareResult see Canceled.
            ShareResult = YouTubeShareResult.Canceled;
            if (Finished != null)
            {
                Finished(this, EventArgs.Empty);
            }
        }


        private async void UploadButtonPressed(object sender, object args)
        {
            lock (buttonPressedLock)
            {
                if (buttonPressed)
                {
                    return;
                }
                buttonPressed = true;
            }

            // Only zero-length text counts as missing, so a field holding just spaces passes. The
            // message is awaited, and the flag is then cleared so the user can fix the fields and
            // press again.
            if (TitleInputElement.Text.Length == 0 || DescriptionInputElement.Text.Length == 0)
            {
                await SystemDialog.ShowAsync("", LocalizationManager.YtFieldsMissingMessage, new[] {LocalizationManager.Ok});
            }
            else
            {
                // Set before Finished, as in the cancel path, so listeners read UploadPressed.
                ShareResult = YouTubeShareResult.UploadPressed;
                if (Finished != null)
                {
                    Finished(this, EventArgs.Empty);
                }
            }

            lock (buttonPressedLock)
            {
                buttonPressed = false;
            }
        }

        public async Task<bool> ShowAsync()
        {
            AnimationHelper.CreateOpacityAnimation(this, 0f, 1f, 300, EasingFunction.SineEaseInOut, true);
            // The 300 ms delay matches the animation length, so a caller awaiting this sees the
            // fade finished. The result is always true.
            await Task.Delay(300);
            return true;
        }

        public async Task<bool> HideAsync()
        {
            AnimationHelper.CreateOpacityAnimation(this, 1f, 0f, 300, EasingFunction.SineEaseInOut, true);
            await Task.Delay(300);
            return true;
        }

        private void TextBox_OnTapped(object s, TappedRoutedEventArgs e)
        {
            // Whichever element raises this tap, focus moves to the description box.
            DescriptionInputElement.Focus(FocusState.Programmatic);
        }
    }
}
