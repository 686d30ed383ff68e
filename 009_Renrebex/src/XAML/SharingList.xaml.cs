/*
 * A popup that offers the latest recording for preview, saving to the device's videos library,
 * system sharing or YouTube upload. The constructor loads the share texts from GridManager through
 * properties that fill in fallbacks, then shows or hides the share buttons according to the age
 * gate. Every button handler first checks and sets one buttonPressed flag under a lock, so only
 * one action runs at a time. Saving and sharing go through ProcessContent, which converts the
 * recording once and keeps the file in videoFile for later buttons. ShowAsync and HideAsync fade
 * the control over 300 ms, and hiding also cancels processing and clears the recorder's data.
 */
using Renrebex.Core;
using Renrebex.Core.Recording;
using Renrebex.FunNetworks.Grid;
using Renrebex.Sharing;
using Renrebex.TalkingFriends.Localization;
using Renrebex.UI;
using Renrebex.UI.Animations;
using Renrebex.UI.Themes;
using Renrebex.Utils;
using System;
using System.Runtime.InteropServices.WindowsRuntime;
using System.Threading.Tasks;
using Windows.Foundation;
using Windows.Storage;
using Windows.UI;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Media;

namespace Renrebex.XAML
{
    public partial class SharingList : UserControl, ISimplePopup
    {
        private Grid rootGrid;
        private string shareYouTubeTitle;
        private string shareVideoFileTitle;
        private string shareYoutubeMessage;
        private string shareDialogMessage;
        private string shareLinkTitle;
        private string shareLinkMessage;
        /// <summary>
        /// True while a button action is running. It is only checked and set inside a lock on
        /// buttonPressedLock, so a second tap during an action returns at once. The close handler
        /// sets it and never clears it, so after closing no button reacts.
        /// </summary>
        private bool buttonPressed;
        private Object buttonPressedLock = new Object();
        /// <summary>
        /// Converted video cached by ProcessContent. It stays null until a conversion succeeds, and
        /// once it is set ProcessContent returns at once without converting again.
        /// </summary>
        private StorageFile videoFile;

        public event EventHandler Finished;

        public SharingList()
        {
            // Must run before ApplyStyles and LocalizeComponent, which use the named elements it
            // creates.
            this.InitializeComponent();
            ApplyStyles();
            LocalizeComponent();
            // Assigned through the properties rather than the fields so that their fallback rules
            // apply to whatever GridManager returns.
            ShareVideoFileTitle = GridManager.Instance.GetShareText("video", "MAILSUBJECT");
            ShareYouTubeTitle = GridManager.Instance.GetShareText("video", "VIDEOTITLE");
            ShareYoutubeMessage = GridManager.Instance.GetShareText("video", "YT");
            ShareDialogMessage = GridManager.Instance.GetShareText("video", "MAIL");

            ShareLinkTitle = GridManager.Instance.GetShareText("videoLink", "MAILSUBJECT");
            ShareLinkMessage = GridManager.Instance.GetShareText("videoLink", "MAIL");
            // Sets the initial visibility of the share and YouTube buttons from the age gate
            // result already held by AgeGateControl.
            UpdateSharingOptions();
        }

        private void ApplyStyles()
        {
            Renrebex.UI.Themes.UITheme.AssignSource(CloseButton, UITheme.DefaultCloseButtonUri);

            Renrebex.UI.Themes.UITheme.AssignSource(PlayButton, UITheme.SharingListPlayButtonUri);
            Renrebex.UI.Themes.UITheme.AssignForegroundColor(PlayButton, UITheme.SharingListPlayButtonColor);

            Renrebex.UI.Themes.UITheme.AssignSource(BackgroundImage, UITheme.DefaultPlatformDialogBackgroundUri);
            Renrebex.UI.Themes.UITheme.AssignForegroundColor(TextBlockShareTo, UITheme.ShareDialogShareToColor);

            Renrebex.UI.Themes.UITheme.AssignForegroundColor(GalleryButton, UITheme.ShareDialogShareButtonTextsColor);
            Renrebex.UI.Themes.UITheme.AssignForegroundColor(ShareButton, UITheme.ShareDialogShareButtonTextsColor);
            Renrebex.UI.Themes.UITheme.AssignForegroundColor(YoutubeButton, UITheme.ShareDialogShareButtonTextsColor);
        }

        public string ShareVideoFileTitle
        {
            get { return shareVideoFileTitle; }
            set
            {
                shareVideoFileTitle = value;
                // A null or empty title falls back to the application name, so an empty share text
                // "" becomes AppConfiguration.ApplicationName.
                if (shareVideoFileTitle == null || shareVideoFileTitle.Length == 0)
                {
                    shareVideoFileTitle = AppConfiguration.ApplicationName;
                }
            }
        }

        public string ShareYouTubeTitle
        {
            get { return shareYouTubeTitle; }
            set
            {
                shareYouTubeTitle = value;
                if (shareYouTubeTitle == null || shareYouTubeTitle.Length == 0)
                {
                    shareYouTubeTitle = AppConfiguration.ApplicationName;
                }
            }
        }

        public string ShareYoutubeMessage
        {
            get { return shareYoutubeMessage; }
            set
            {
                shareYoutubeMessage = value;
                // Only null is replaced, so an empty message stays empty, unlike the titles.
                if (shareYoutubeMessage == null)
                {
                    shareYoutubeMessage = "";
                }
            }
        }

        public string ShareDialogMessage
        {
            get { return shareDialogMessage; }
            set
            {
                shareDialogMessage = value;
                if (shareDialogMessage == null)
                {
                    shareDialogMessage = "";
                }
            }
        }

        public string ShareLinkTitle
        {
            get { return shareLinkTitle; }
            set
            {
                shareLinkTitle = value;
                if (shareLinkTitle == null || shareLinkTitle.Length == 0)
                {
                    shareLinkTitle = AppConfiguration.ApplicationName;
                }
            }
        }

        public string ShareLinkMessage
        {
            get { return shareLinkMessage; }
            set
            {
                shareLinkMessage = value;
                if (shareLinkMessage == null) 
                { 
                    shareLinkMessage = ""; 
                }
            }
        }

        private void LocalizeComponent()
        {
            TextBlockShareTo.FlowDirection = LocalizationManager.FlowDirection;
            TextBlockShareTo.Text = LocalizationManager.RecorderMenuShareTo;

            PlayButton.Text = LocalizationManager.RecorderMenuButtonPlay.ToUpper();
            GalleryButton.Text = LocalizationManager.RecorderMenuButtonGalleryVideo;
            YoutubeButton.Text = LocalizationManager.RecorderMenuButtonYoutube;
            ShareButton.Text = LocalizationManager.Share;
        }

        private void CloseButtonPressed(object sender, object e)
        {            
            // Sets the shared flag and does not clear it, so any later tap on another button is
            // ignored.
            lock (buttonPressedLock)
            {
                if (buttonPressed)
                {
                    return;
                }
                buttonPressed = true;
            }
            if (Finished != null)
            {
                // Raised with null event args; listeners get no data beyond the sender.
                Finished (this, null);
            }
        }

        private void SharingListLoaded(object sender, object e)
        {
            rootGrid = (Grid)FindName("Root");
        }

        private async void PlayButtonPressed (object sender, object e)
        {
            lock (buttonPressedLock)
            {
                if (buttonPressed)
                {
                    return;
                }
                buttonPressed = true;
            }

            // The preview data is read before CancelProcessing starts, and that cancel is not
            // awaited. A file already cached in videoFile is kept.
            VideoData data = Recorder.Instance.GetPreviewVideoData ();
#pragma warning disable 4014
            Recorder.Instance.CancelProcessing();
#pragma warning restore 4014

            RecorderVideoPreview preview = new RecorderVideoPreview();
            preview.VideoData = data;
            await preview.ShowAsPopupAsync();

            // Runs after the preview popup's task completes; only then is the flag released for
            // other buttons.
            preview.Stop ();
            lock (buttonPressedLock)
            {
                buttonPressed = false;
            }
        }

        /// <summary>
        /// Returns whether a converted file is available, but callers test videoFile instead of the
        /// result. Conversion starts without being awaited, and the finished file arrives through
        /// the recorder's VideoFile task while the ProgressView receives progress as the recorder's
        /// ProgressUpdater.
        /// </summary>
        private async Task<bool> ProcessContent()
        {
            if (videoFile != null)
            {
                return true;
            }

            try
            {
#pragma warning disable 4014
                Recorder.Instance.ProcessVideoInBackground();
#pragma warning restore 4014
                Task<StorageFile> convertedFileTask = Recorder.Instance.VideoFile.Task;

                ProgressView progressView = new ProgressView();
                progressView.CompleteText = LocalizationManager.ConvertingVideo;
                progressView.ProgressText = LocalizationManager.ConvertingVideo;
                progressView.IconSource = GalleryButton.IconSource;
                Recorder.Instance.ProgressUpdater = progressView;

                Task popupTask = progressView.ShowAsPopupAsync(100);

                // Races the conversion against the progress popup and resumes when either one
                // finishes.
                await Task.WhenAny(convertedFileTask, popupTask);
                
                // Detached before any branch so that the recorder sends no more progress to this
                // view.
                Recorder.Instance.ProgressUpdater = null;
                // The popup task is checked first, so if the popup has finished, processing is
                // cancelled and false is returned even when the file is also ready.
                if (popupTask.IsCompleted)
                {
#pragma warning disable 4014
                    Recorder.Instance.CancelProcessing();
#pragma warning restore 4014
                    return false;
                }

                if (convertedFileTask.IsCompleted)
                {

                    videoFile = convertedFileTask.Result;
                    if (videoFile == null)
                    {
                        // On a null result the popup stays open at full progress and its
                        // completion text changes to the failure message. videoFile stays null, so
                        // a later tap converts again.
                        progressView.HideOnComplete = false;
                        progressView.Report(1);
                        progressView.CompleteText = LocalizationManager.RecorderMenuConvertingVideoFailedText;
                        return false;
                    }
                    else
                    {
                        progressView.Report(1);
                    }
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                // Any exception counts as failure and leaves videoFile null.
                return false;
            }
        }

        private async void ShareButtonPressed(object sender, object e)
        {            
            lock (buttonPressedLock)
            {
                if (buttonPressed)
                {
                    return;
                }
                buttonPressed = true;
            }

            // Without a connection the user only sees the notice, and the flag is released at the
            // end of the method.
            if (!CommonUtils.IsInternetConnectionAvailable())
            {
                await SystemDialog.ShowAsync("", LocalizationManager.NoInternetConnection, LocalizationManager.Ok);
            }
            else
            {
                AgeGateResult ageResult = await AgeGateControl.AcquireUserAgeAsync();

                // Any result other than Passed refreshes the button visibility, which hides
                // sharing for a minor, and releases the flag.
                if (ageResult != AgeGateResult.Passed)
                {
                    UpdateSharingOptions();
                    lock (buttonPressedLock)
                    {
                        buttonPressed = false;
                    }
                    return;
                }
                await ProcessContent();
                if(videoFile == null)
                {
                    lock (buttonPressedLock)
                    {
                        buttonPressed = false;
                    }
                    return;
                }

                // Passes the field directly; it matches the ShareDialogMessage getter. The rate
                // dialog follows whenever ShareFile completes.
                await SharingHelper.ShareFile(videoFile, ShareVideoFileTitle, shareDialogMessage);
                await RateDialogControl.ShowRateAsync();
            }

            lock (buttonPressedLock)
            {
                buttonPressed = false;
            }
        }

        /// <summary>
        /// Saving to the gallery needs neither a connection nor the age gate, so this button stays
        /// visible for minors.
        /// </summary>
        private async void VideosButtonPressed(object sender, object e)
        {
            lock (buttonPressedLock)
            {
                if (buttonPressed)
                {
                    return;
                }
                buttonPressed = true;
            }

            await ProcessContent();
            if (videoFile == null)
            {
                lock (buttonPressedLock)
                {
                    buttonPressed = false;
                }
                return;
            }

            ProgressView progressView = new ProgressView();
            progressView.ProgressText = "";
            progressView.CompleteText = LocalizationManager.RecorderMenuVideoSavedToGallery;
            progressView.IconSource = GalleryButton.IconSource;
            progressView.HideOnComplete = false;

            // The target path is built as VideosFolderName + "/" + SharedVideoFilename + ".mp4",
            // for example a folder "Clips" and file "shared" give "Clips/shared.mp4".
            Task<StorageFile> saveVideosTask = SharingHelper.SaveFileToVideos(videoFile, AppConfiguration.VideosFolderName + "/" + AppConfiguration.SharedVideoFilename + ".mp4");
            // HideOnComplete is false, so the popup stays open showing the saved text until it is
            // dismissed.
            Task popupTask = progressView.ShowAsPopupAsync();

            await saveVideosTask;

            // Marks the popup complete once the save finishes, which switches it to its completion
            // text.
            progressView.Report(1);


            // The rate dialog is shown only after the user has closed the saved-to-gallery popup.
            await popupTask;
            await RateDialogControl.ShowRateAsync();

            lock (buttonPressedLock)
            {
                buttonPressed = false;
            }
        }

        private async void YoutubeButtonPressed(object sender, object e)
        {
            lock (buttonPressedLock)
            {
                if (buttonPressed)
                {
                    return;
                }
                buttonPressed = true;
            }

            // Same connection, age gate and conversion steps as the share button.
            if (!CommonUtils.IsInternetConnectionAvailable())
            {
                await SystemDialog.ShowAsync("", LocalizationManager.NoInternetConnection, LocalizationManager.Ok);
            }
            else
            {
                AgeGateResult ageResult = await AgeGateControl.AcquireUserAgeAsync();

                if (ageResult != AgeGateResult.Passed)
                {
                    UpdateSharingOptions ();
                    lock (buttonPressedLock)
                    {
                        buttonPressed = false;
                    }
                    return;
                }
                await ProcessContent();
                
                if(videoFile == null)
                {
                    lock (buttonPressedLock)
                    {
                        buttonPressed = false;
                    }
                    return;
                }
                // Also passes the link title and message. Unlike the share button, the rate dialog
                // is shown only when this returns true.
                bool result = await SharingHelper.ShareYoutubeVideo (videoFile, ShareYouTubeTitle, shareYoutubeMessage, ShareLinkTitle, ShareLinkMessage);
                if (result)
                {
                    await RateDialogControl.ShowRateAsync();
                }
            }

            lock (buttonPressedLock)
            {
                buttonPressed = false;
            }
        }

        private void UpdateSharingOptions ()
        {
            // Only the Minor result hides the two buttons. Every other value, including Passed,
            // shows them.
            if (AgeGateControl.CurrentAgeGateResult == AgeGateResult.Minor)
            {
                ShareButton.Visibility = Visibility.Collapsed;
                YoutubeButton.Visibility = Visibility.Collapsed;
            }
            else
            {
                ShareButton.Visibility = Visibility.Visible;
                YoutubeButton.Visibility = Visibility.Visible;
            }
        }


        private async void CreateVideoPreview()
        {   
            VideoData data = Recorder.Instance.GetPreviewVideoData ();
        }

        public async Task<bool> ShowAsync()
        {
            CreateVideoPreview();
            // The 300 ms delay matches the fade length, so awaiting ShowAsync returns once the
            // control is fully visible. It always returns true.
            AnimationHelper.CreateOpacityAnimation (this, 0.0f, 1.0f, 300, EasingFunction.SineEaseInOut, true);
            await Task.Delay(300);
            return true;
        }

        public async Task<bool> HideAsync()
        {
            AnimationHelper.CreateOpacityAnimation (this, 1.0f, 0.0f, 300, EasingFunction.SineEaseInOut, true);

            // Cancel all video processing when closing the popup
#pragma warning disable 4014
            Recorder.Instance.CancelProcessing();
#pragma warning restore 4014
            // Runs right after the unawaited cancel, while the fade-out plays. The delay below
            // then waits for the 300 ms fade to end before returning true.
            Recorder.Instance.ClearData();

            await Task.Delay(300);
            return true;
        }
    }
}
