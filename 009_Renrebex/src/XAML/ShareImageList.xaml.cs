/*
 * Shows an image from a sharing provider as a preview and offers to save it to the photo gallery
 * or share it with a title and message, raising Finished when the popup is done. Each handler gets
 * the image path by awaiting the provider's content again instead of keeping it. The three button
 * handlers share one buttonPressed flag, checked and set under a lock, so only one action runs at
 * a time. Closing never clears the flag, sharing clears it when it finishes, and a gallery save
 * clears it only when the popup stays open.
 */
using System;
using System.Threading.Tasks;
using Windows.Storage;
using Windows.UI.Xaml.Media.Imaging;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Controls.Primitives;
using Renrebex.Core;
using Renrebex.UI;
using Renrebex.UI.Themes;
using Renrebex.UI.Animations;
using Renrebex.Utils;
using Renrebex.FunNetworks.Grid;
using Renrebex.Sharing;
using Renrebex.TalkingFriends.Localization;

namespace Renrebex.XAML
{
    public sealed partial class ShareImageList : UserControl, ISimplePopup
    {
        private string shareTitle;
        private string shareMessage;
        /// <summary>
        /// Lock object for buttonPressed, so checking and setting the flag happen together and a
        /// second tap during an in-progress action is dropped.
        /// </summary>
        private object buttonPressedLock = new object();
        private bool buttonPressed;

        /// <summary>
        /// Backing field for SharingProvider; when it is null there is no preview and Cleanup
        /// deletes nothing.
        /// </summary>
        private ImageSharingProvider provider;

        public ShareImageList()
        {
            this.InitializeComponent();
            this.ApplyStyles();
            this.LocalizeComponent();

            // With this default, Finished is raised after a gallery save, whether it succeeded or
            // failed, and the button flag stays set.
            HideAfterSavingToGallery = true;

            SaveToGalleryCompleteText = LocalizationManager.SharingListPostcardSaveSuccess;
            SaveToGalleryProgressText = "";
            // These go through the setters, which replace a null title (or an empty one) and a
            // null message with fallbacks, so neither property is ever null.
            ShareTitle = GridManager.Instance.GetShareText("image", null);
            ShareMessage = GridManager.Instance.GetShareText("image", "MAIL");
            // Hides the Share button when the age gate reports UNAVAILABLE.
            UpdateSharingOptions();
        }

        void ApplyStyles()
        {
            UITheme.AssignSource(this.CloseButton, UITheme.DefaultCloseButtonUri);
            UITheme.AssignSource(this.BackgroundImage, UITheme.DefaultPlatformDialogBackgroundUri);
            UITheme.AssignForegroundColor(this.TextBlockShareTo, UITheme.ShareDialogShareToColor);
            UITheme.AssignForegroundColor(this.GalleryButton, UITheme.ShareDialogShareButtonTextsColor);
            UITheme.AssignForegroundColor(this.ShareButton, UITheme.ShareDialogShareButtonTextsColor);
        }

        public event EventHandler Finished;

        public ImageSharingProvider SharingProvider
        {
            get
            {
                return provider;
            }
            set
            {
                provider = value;
                // UpdatePreviewImage is async void, so the setter returns before the preview image
                // is loaded.
                UpdatePreviewImage();
            }
        }

        public string SaveToGalleryProgressText { get; set; }
        public string SaveToGalleryCompleteText { get; set; }
        public string ShareTitle 
        {
            get
            {
                return shareTitle;
            }
            set
            {
                shareTitle = value;

                // An empty title is treated like null, so setting "" gives
                // AppConfiguration.ApplicationName.
                if (shareTitle == null ||
                    shareTitle.Length == 0)
                {
                    shareTitle = AppConfiguration.ApplicationName;
                }
            }
        }
        public string ShareMessage 
        {
            get
            {
                return shareMessage;
            }
            set
            {
                shareMessage = value;

                // Only null is replaced; an empty message is kept as it is.
                if (shareMessage == null)
                {
                    shareMessage = "";
                }
            }
        }

        public bool HideAfterSavingToGallery {
            get;
            set;
        }

        void LocalizeComponent()
        {
            this.TextBlockShareTo.FlowDirection = LocalizationManager.FlowDirection;
            this.TextBlockShareTo.Text = LocalizationManager.RecorderMenuShareTo;
            this.GalleryButton.Text = LocalizationManager.RecorderMenuButtonGalleryPhotos;
            this.ShareButton.Text = LocalizationManager.Share;
        }

        async void UpdatePreviewImage()
        {
            if (provider != null)
            {
                // Because of the `as string` cast, content that is not a string gives a null path,
                // and the preview is cleared.
                string path = await provider.ProvideContent() as string;
                BitmapImage imgSource = path != null ? new BitmapImage(new Uri(path)) : null;
                ImagePreviewPlaceholder.Source = imgSource;
            }
            else
            {
                ImagePreviewPlaceholder.Source = null;
            }
        }

        async void CloseButtonPressed(object sender, object args)
        {
            lock (buttonPressedLock)
            {
                if (buttonPressed)
                {
                    return;
                }
                buttonPressed = true;
            }

            // The provider's file is deleted before listeners hear Finished; the flag is never
            // reset here, so further taps are ignored.
            await Cleanup();

            if (Finished != null)
            {
                Finished(this, null);
            }
        }

        async void GalleryButtonPressed(object sender, object args)
        {
            lock (buttonPressedLock)
            {
                if (buttonPressed)
                {
                    return;
                }
                buttonPressed = true;
            }

            string path = await provider.ProvideContent() as string;

            ProgressView progressView = new ProgressView();
            progressView.ProgressText = SaveToGalleryProgressText;
            progressView.CompleteText = SaveToGalleryCompleteText;
            progressView.IconSource = GalleryButton.IconSource;
            progressView.HideOnComplete = false;
            // The popup task is started but not awaited yet, so progress can be reported while the
            // file is being saved.
            Task popupTask = progressView.ShowAsPopupAsync();

            progressView.Report(.3);

            try
            {
                var file = await StorageFile.GetFileFromPathAsync(path);
                using (var fileStreamWithContentType = await file.OpenReadAsync())
                {
                    await SharingHelper.SavePictureToPhotos(fileStreamWithContentType, AppConfiguration.SharedPhotoFilename+".jpg");
                }
                progressView.Report(1);
            }
            catch (Exception)
            {
                // On any failure the completion text becomes the error message, and progress is
                // still reported as 1 so the popup reaches its end.
                progressView.CompleteText = LocalizationManager.Error;
                progressView.Report(1);
            }
            await popupTask;

            // The rating prompt appears after the progress popup ends, whether the save succeeded
            // or failed.
            await RateDialogControl.ShowRateAsync();

            if (HideAfterSavingToGallery && Finished != null)
            {
                Finished(this, null);
            }

            // When the popup stays open, the flag is released so the buttons work again. When it
            // hides, the flag stays set.
            if (!HideAfterSavingToGallery)
            {
                lock (buttonPressedLock)
                {
                    buttonPressed = false;
                }
            }
        }

        async void ShareButtonPressed(object sender, object args)
        {
            lock (buttonPressedLock)
            {
                if (buttonPressed)
                {
                    return;
                }
                buttonPressed = true;
            }

            // When there is no connection, a dialog is shown and the handler falls through to
            // release the flag.
            var res = CommonUtils.IsInternetConnectionAvailable();
            if (!res)
            {
                await SystemDialog.ShowAsync("", LocalizationManager.NoInternetConnection,
                    LocalizationManager.Ok);
            }
            else
            {
				var ageResult = await AgeGateControl.AcquireUserAgeAsync();
                if (ageResult != AgeGateResult.Passed)
                {
                    // Refreshes the Share button so it matches the gate's current result, for
                    // example hiding it if the result is now UNAVAILABLE.
                    UpdateSharingOptions();
                    lock (buttonPressedLock)
                    {
                        buttonPressed = false;
                    }
                    return;
                }
                string path = await provider.ProvideContent() as string;

                // The title and message are read once, after the path is awaited, and then passed
                // to ShareFile together.
                string title = ShareTitle;
                string msg = ShareMessage;

                // A provider with no image gives no path, and nothing is shared.
                if (path != null)
                {
                    var renderTarget = await StorageFile.GetFileFromPathAsync(path);

                    await SharingHelper.ShareFile(renderTarget, title, msg);

                    await RateDialogControl.ShowRateAsync();
                }
            }

            lock (buttonPressedLock)
            {
                buttonPressed = false;
            }
        }

        /// <summary>
        /// Returns true only when the provider gives a string path and that file is deleted. It
        /// returns false when there is no provider or the content is null or not a string.
        /// </summary>
        private async Task<bool> Cleanup()
        {
            if (provider != null)
            {
                string path = await provider.ProvideContent() as string;
                if (path != null)
                {
                    var file = await StorageFile.GetFileFromPathAsync(path);
                    await file.DeleteAsync();
                    return true;
                }
            }
            return false;
        }

        private void UpdateSharingOptions()
        {
			// Only UNAVAILABLE hides sharing; any other result, including one that is not Passed,
			// keeps the button visible.
			var ageCheckState = AgeGateControl.CurrentAgeGateResult;
            if (ageCheckState == AgeGateResult.UNAVAILABLE) 
            {
				ShareButton.Visibility = Windows.UI.Xaml.Visibility.Collapsed;
			} 
			else 
			{
				ShareButton.Visibility = Windows.UI.Xaml.Visibility.Visible;
			}
		}

        public async Task<bool> ShowAsync()
        {
            // Fades in from 0 to 1 over 300 ms. The delay matches the animation's length, so the
            // task completes once the fade ends.
            AnimationHelper.CreateOpacityAnimation(this, 0, 1, 300, EasingFunction.SineEaseInOut);
            await Task.Delay(300);
            return true;
        }

        public async Task<bool> HideAsync()
        {
            // Mirrors ShowAsync: it fades out from 1 to 0 over 300 ms and returns true after the
            // same delay.
            AnimationHelper.CreateOpacityAnimation(this, 1, 0, 300, EasingFunction.SineEaseInOut);
            await Task.Delay(300);
            return true;
        }
    }
}
