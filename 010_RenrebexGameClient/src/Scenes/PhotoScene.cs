/*
 * Runs the postcard step after a photo is taken. The player types a message over the captured
 * frame, and the scene can then share the result or close. OnEnter shows the overlay controls and
 * wires their handlers, and OnExit hides and unwires the same set. Sharing is gated by two flags
 * so that it starts either straight from the share tap or after the message-box storyboard
 * completes, but never twice at once. The shared image is the postcard animation frame with a
 * rendered snapshot of the text canvas blitted onto it. When the recorder can process frames, fade
 * and hold frames are also appended to its recording.
 */
namespace Renrebex.GameClient.Scenes
{
    using Animations;
    using Core;
    using Core.Animations;
    using Renrebex.Core.Recording;
    using Renrebex.TalkingFriends;
    using Renrebex.TalkingFriends.Events;
    using Localization;
    using Renrebex.TalkingFriends.Scenes;
    using Renrebex.UI;
    using Renrebex.WinUtils.Storage;
    using Navigation;
    using Renrebex.FunNetworks.Grid;
    using Renrebex.XAML;
    using Renrebex.Utils;
    using Sharing;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.InteropServices.WindowsRuntime;
    using System.Threading.Tasks;
    using global::Windows.Foundation;
    using global::Windows.Storage.Streams;
    using global::Windows.UI;
    using global::Windows.UI.Core;
    using global::Windows.UI.Input;
    using global::Windows.UI.Popups;
    using global::Windows.UI.ViewManagement;
    using global::Windows.UI.Xaml;
    using global::Windows.UI.Xaml.Controls;
    using global::Windows.UI.Xaml.Input;
    using global::Windows.UI.Xaml.Media;
    using global::Windows.UI.Xaml.Media.Animation;
    using global::Windows.UI.Xaml.Media.Imaging;
    using global::Windows.UI.Xaml.Shapes;
    using CoreActions = Renrebex.Core.Gamelogic.Actions;

    public class PhotoScene : Scene, IEventListener
    {
        /// <summary>
        /// Chooses which text box is used, whether the photo-change button exists, the share texts,
        /// and where the text is placed on the postcard.
        /// </summary>
        private readonly bool isAssScene;
        /// <summary>
        /// Ten scene units converted through the root transform in UpdateGUI, then subtracted from
        /// the text box size when fitting the font.
        /// </summary>
        private Size margin;
        private readonly TextBox textBox;
        private readonly Image letterShareButtonBarImage;
        private readonly ImageButton letterPhotoChangeButton;
        private readonly ImageButton letterShareButton;
        /// <summary>
        /// Set by the share tap and cleared only when sharing finishes, so a share can wait for the
        /// message-box storyboard to complete. While it is set, back presses are swallowed without
        /// stopping.
        /// </summary>
        private bool shareButtonTapped;
        /// <summary>
        /// Guarded by a lock on this together with shareButtonTapped, so that the tap and the
        /// storyboard completion start at most one share.
        /// </summary>
        private bool sharingInProgress;
        private readonly FrameworkElement letterCloseButton;
        /// <summary>
        /// Animation whose start frame becomes the postcard background; it is set in OnEnter and
        /// replaced by the photo-change button.
        /// </summary>
        private VideoAnimationDescription postcardFrame;
        /// <summary>
        /// Persisted message text, restored into the text box on construction and written back just
        /// before a share begins.
        /// </summary>
        private readonly IsolatedStorageProperty<string> TextboxMessage = new IsolatedStorageProperty<string>("TextBoxMessage", LocalizationManager.PhotoDefaultText);

        public PhotoScene(bool isAssScene)
            : base()
        {
            this.isAssScene = isAssScene;
            letterShareButtonBarImage = MainPage.Instance.LetterShareButtonBarImage;

            // The ass variant uses its own text box and has no photo-change button, so
            // letterPhotoChangeButton stays null and is null-checked later.
            if (isAssScene)
            {
                textBox = MainPage.Instance.PhotoshootingAssTextBox;
            }
            else
            {
                textBox = MainPage.Instance.PhotoshootingTextBox;
                letterPhotoChangeButton = MainPage.Instance.LetterPhotoChangeButton;
            }
            letterShareButton = MainPage.Instance.LetterShareButton;
            letterCloseButton = MainPage.Instance.LetterCloseButton;

            textBox.Text = TextboxMessage.Value;

            // Registered here but removed in OnExit. UpdateGUI is rerun on each captured photo.
            EventBus.Instance.AddListener(EventId.PhotoCaptured, this);
            UpdateGUI();
        }

        public override void OnEnter()
        {
            base.OnEnter();

            // Stops any running recording when the scene is entered.
            if (MainPage.Instance.RecorderButton != null)
            {
                (MainPage.Instance.RecorderButton as RecordButton).StopBlinking();

                Recorder.Instance.Stop();
            }

            // The background comes from the animation of the bitmap of type VideoFrame in the
            // engine's last rendered frame.
            BitmapProxy bitmapProxy = Renrebex.Core.Engine.Instance.LastFrame.Bitmaps.Find(it => it.Type == BitmapProxyType.VideoFrame);
            postcardFrame = Renrebex.Core.Engine.Instance.GetAnimationDescription(bitmapProxy.AnimationName);

            NavigationManager.BackPressed += OnBackPressed;

            MainPage.Instance.PhotoshootingCanvas.Visibility = Visibility.Visible;
            MainPage.Instance.PhotoshootingGrid.Visibility = Visibility.Visible;
            textBox.Visibility = Visibility.Visible;
            textBox.TextChanged += TextBoxOnTextChanged;
            // Puts the caret after the restored text so typing appends to it.
            textBox.Select(textBox.Text.Length, 0);
            InputPane.GetForCurrentView().Showing += InputPaneShowing;
            InputPane.GetForCurrentView().Hiding += InputPaneHiding;
            // The text box is enabled and focused only outside child mode, so child mode shows the
            // message without editing it.
            if (!TalkingFriendsApplicationSettings.IsChildMode)
            {
                textBox.IsEnabled = true;
                textBox.Focus(FocusState.Programmatic);
            }

            letterShareButtonBarImage.Visibility = Visibility.Visible;
            letterShareButton.Visibility = Visibility.Visible;
            letterCloseButton.Visibility = Visibility.Visible;
            if (letterPhotoChangeButton != null)
            {
                letterPhotoChangeButton.Visibility = Visibility.Visible;
                letterPhotoChangeButton.Tapped += LetterPhotoChangeButtonOnTap;
            }
            letterShareButton.Tapped += LetterShareButtonOnTap;
            letterCloseButton.Tapped += LetterCloseButtonOnTap;

            // Completion of this storyboard is the second path into sharing, used when the share
            // tap arrives while the box is raised or moving.
            MainPage.Instance.MessageBoxUpStoryboard.Completed += MessageBoxUpStoryboard_Completed;
        }

        /// <summary>
        /// Always cancels the default back handling. Stop is fired only if no share is pending,
        /// since the share itself fires Stop when it ends.
        /// </summary>
        private void OnBackPressed(ref bool cancel)
        {
            cancel = true;
            if (!shareButtonTapped)
            {
                Main.Instance.StateManager.FireAction(CoreActions.STOP);
            }
        }

        public override void OnExit()
        {
            base.OnExit();

            // Every handler attached in OnEnter is detached below, so re-entering the scene does
            // not double-subscribe.
            textBox.IsEnabled = false;

            // Remove the event listener for back button
            NavigationManager.BackPressed -= OnBackPressed;

            EventBus.Instance.RemoveListener(EventId.PhotoCaptured, this);

            MainPage.Instance.PhotoshootingCanvas.Visibility = Visibility.Collapsed;
            MainPage.Instance.PhotoshootingGrid.Visibility = Visibility.Collapsed;
            textBox.Visibility = Visibility.Collapsed;
            textBox.TextChanged -= TextBoxOnTextChanged;
            letterShareButtonBarImage.Visibility = Visibility.Collapsed;
            letterShareButton.Visibility = Visibility.Collapsed;
            letterCloseButton.Visibility = Visibility.Collapsed;
            if (letterPhotoChangeButton != null)
            {
                letterPhotoChangeButton.Visibility = Visibility.Collapsed;
                letterPhotoChangeButton.Tapped -= LetterPhotoChangeButtonOnTap;
            }
            letterShareButton.Tapped -= LetterShareButtonOnTap;
            letterCloseButton.Tapped -= LetterCloseButtonOnTap;
            InputPane.GetForCurrentView().Showing -= InputPaneShowing;
            InputPane.GetForCurrentView().Hiding -= InputPaneHiding;
            MainPage.Instance.MessageBoxUpStoryboard.Completed -= MessageBoxUpStoryboard_Completed;

            //Enable Settings
            Main.Instance.EnableSettings();

            // Returns the video and message box to their resting offsets in case the keyboard had
            // raised them.
            AnimateBack();
        }

        /// <summary>
        /// Raises the video and message box by the keyboard height. The video keyframe uses the
        /// height mapped back through the inverse root transform into scene units, while the
        /// message box keyframe uses the occluded height as reported.
        /// </summary>
        private void InputPaneShowing(InputPane sender, InputPaneVisibilityEventArgs args)
        {
            args.EnsuredFocusedElementInView = true;

            double height = args.OccludedRect.Height;
            TransformHelper transformHelper = new TransformHelper(MainPage.Instance.RootScene.RenderTransform);
            double keyboardHeightInScene = transformHelper.Inverse.Transform(new Size(0d, height)).Height;
            MainPage.Instance.VideoUpStoryboardKeyFrame.Value = -keyboardHeightInScene;

            height += 0;
            MainPage.Instance.MessageBoxStoryboardKeyFrame.Value = -height;

            MainPage.Instance.VideoUpStoryboard.Begin();
            MainPage.Instance.MessageBoxUpStoryboard.Begin();
        }

        /// <summary>
        /// Hiding starts AnimateBack, whose storyboard completion can then trigger a pending share.
        /// </summary>
        private void InputPaneHiding(InputPane sender, InputPaneVisibilityEventArgs args)
        {
            AnimateBack();
        }

        /// <summary>
        /// Zero keyframes mean the resting position; LetterShareButtonOnTap checks for that value
        /// to decide that the box is already down.
        /// </summary>
        private void AnimateBack()
        {
            MainPage.Instance.VideoUpStoryboardKeyFrame.Value = 0.0;
            MainPage.Instance.MessageBoxStoryboardKeyFrame.Value = 0.0;

            MainPage.Instance.VideoUpStoryboard.Begin();
            MainPage.Instance.MessageBoxUpStoryboard.Begin();
        }

        /// <summary>
        /// Places both text boxes at fixed scene coordinates mapped through the root transform,
        /// whichever one is active. It then refits the active box's font to the new size.
        /// </summary>
        private void UpdateGUI()
        {
            TransformHelper transformHelper = new TransformHelper(MainPage.Instance.RootScene.RenderTransform);

            transformHelper.SetCanvasTopLeft(new Point(30, 367), MainPage.Instance.PhotoshootingTextBox);
            transformHelper.Resize(new Size(260, 80), MainPage.Instance.PhotoshootingTextBox);
            transformHelper.SetCanvasTopLeft(new Point(90, 300), MainPage.Instance.PhotoshootingAssTextBox);
            transformHelper.Resize(new Size(180, 100), MainPage.Instance.PhotoshootingAssTextBox);
            margin = transformHelper.Transform(new Size(10, 10));

            textBox.FontSize = CalcFontSize();
        }

        /// <summary>
        /// Swaps the postcard background for the animation returned by
        /// PhotoshootingAnimation.Photos.Get() and renders its start frame so the change is visible
        /// immediately.
        /// </summary>
        private void LetterPhotoChangeButtonOnTap(object sender, TappedRoutedEventArgs e)
        {
            string s = PhotoshootingAnimation.Photos.Get();
            VideoAnimationDescription description = Renrebex.Core.Engine.Instance.GetAnimationDescription(s);
            postcardFrame = description;
            Renrebex.Core.Engine.Instance.RenderFrame(s, (uint)description.StartFrame);
        }

        /// <summary>
        /// Shares at once only when the message-box storyboard is idle and resting at zero.
        /// Otherwise only the flag is set, and MessageBoxUpStoryboard_Completed starts the share
        /// when the animation ends.
        /// </summary>
        private async void LetterShareButtonOnTap(object sender, TappedRoutedEventArgs e)
        {
            shareButtonTapped = true;
            if (MainPage.Instance.MessageBoxUpStoryboard.GetCurrentState() != ClockState.Active && MainPage.Instance.MessageBoxStoryboardKeyFrame.Value == 0.0)
            {
                await TrySharePostcardImageAsync();
            }
        }

        /// <summary>
        /// Fires after every run of the storyboard, but TrySharePostcardImageAsync does nothing
        /// unless a share tap is pending.
        /// </summary>
        private async void MessageBoxUpStoryboard_Completed(object sender, object e)
        {
            await TrySharePostcardImageAsync();
        }

        private async Task TrySharePostcardImageAsync()
        {
            bool shareTrigger = false;
            // The check and both flag updates happen under one lock, so only the first of the tap
            // and completion paths goes on to share.
            lock (this)
            {
                if (shareButtonTapped && !sharingInProgress)
                {
                    sharingInProgress = true;
                    shareTrigger = true;
                }
            }

            if (shareTrigger)
            {
                // Saves the typed text first, so it is restored the next time the scene is built.
                TextboxMessage.Value = textBox.Text;
                try
                {
                    // Exceptions from sharing are swallowed. The finally block still clears both
                    // flags, shows the grid again and fires Stop, so the scene ends whether or not
                    // sharing succeeded.
                    await SharePostcardImageAsync();
                }
                catch { }
                finally
                {
                    lock (this)
                    {
                        shareButtonTapped = false;
                        sharingInProgress = false;
                    }

                    MainPage.Instance.PhotoshootingGrid.Visibility = Visibility.Visible;
                    Main.Instance.StateManager.FireAction(CoreActions.STOP);
                }
            }
        }

        /// <summary>
        /// Hides the photoshooting grid before capture so it is not part of the rendered canvas.
        /// When the recorder can process frames, the recording is extended and the sharing list is
        /// shown; otherwise the still image goes to an image sharing popup.
        /// </summary>
        private async Task SharePostcardImageAsync()
        {
            MainPage.Instance.PhotoshootingGrid.Visibility = Visibility.Collapsed;

            WriteableBitmap postcardBitmap = await CapturePostcardImageFromCurrentScreenAsync();
            if (Recorder.Instance.CanProcess)
            {
                AnimationElement lastFrame = Renrebex.Core.Engine.Instance.LastFrame;

                // Copies the postcard pixels out as 4 bytes per pixel; for a 480 by 800 bitmap
                // that is 1,536,000 bytes.
                var frameData = new byte[postcardBitmap.PixelWidth * postcardBitmap.PixelHeight * 4];
                using (var stream = postcardBitmap.PixelBuffer.AsStream())
                {
                    stream.Seek(0, System.IO.SeekOrigin.Begin);
                    stream.Read(frameData, 0, frameData.Length);
                }

                int frameQuality = 100;
                List<IFrameInfo> recordedFrames = Recorder.Instance.RecordedFrames;

                // remove video frames if there are any
                for (int i = recordedFrames.Count - 1; i > 0; --i)
                {
                    VideoFrameInfo videoFrame = recordedFrames[i] as VideoFrameInfo;
                    if (videoFrame != null && videoFrame.Element == lastFrame)
                    {
                        recordedFrames.Remove(videoFrame);
                    }
                    else
                    {
                        break;
                    }
                }

                // add duplicated frames of last animation frame to generate longer video
                int fadeFrameCount = 4;
                // The fade frames are inserted here, in front of the hold frames appended
                // afterwards, so the recording ends on the fade followed by the still postcard.
                int insertPosition = recordedFrames.Count;

                // add fade frames
                WriteableBitmap dissolvePostcardBitmap = await new WriteableBitmap(1, 1).FromPixelBuffer(postcardBitmap.PixelBuffer, postcardBitmap.PixelWidth, postcardBitmap.PixelHeight);
                for (int i = 0; i < fadeFrameCount; ++i)
                {
                    byte b = (byte)(i + 1f / fadeFrameCount * 255f);
                    dissolvePostcardBitmap.Add(new Color { A = 255, R = b, G = b, B = b });
                    using (var dissolvePostcardBitmapStream = dissolvePostcardBitmap.PixelBuffer.AsStream())
                    {
                        var dissolvePostcardBitmapFrameData = new byte[dissolvePostcardBitmap.PixelWidth * dissolvePostcardBitmap.PixelHeight * 4];
                        dissolvePostcardBitmapStream.Seek(0, System.IO.SeekOrigin.Begin);
                        dissolvePostcardBitmapStream.Read(dissolvePostcardBitmapFrameData, 0, dissolvePostcardBitmapFrameData.Length);
                        // A new byte array is read on each pass, so every fade frame keeps its own
                        // pixel data.
                        var dissolvePostcardBitmapFrameInfo = new ImageFrameInfo(frameQuality, dissolvePostcardBitmapFrameData);

                        recordedFrames.Insert(insertPosition, dissolvePostcardBitmapFrameInfo);

                        dissolvePostcardBitmapStream.Seek(0, System.IO.SeekOrigin.Begin);
                    }
                }

                // add extra frames of last animation fram
                var postcardFrameInfo = new ImageFrameInfo(frameQuality, frameData);
                // Appends the same ImageFrameInfo instance 50 times to hold the finished postcard
                // at the end of the recording.
                for (int i = 0; i < 50; ++i)
                {
                    recordedFrames.Add(postcardFrameInfo);
                }

                // Keyboard handlers are detached before the popup so input pane changes do not
                // move the scene while it is shown; OnExit detaches them again.
                InputPane.GetForCurrentView().Showing -= InputPaneShowing;
                InputPane.GetForCurrentView().Hiding -= InputPaneHiding;
                textBox.Visibility = Visibility.Collapsed;

                var sharingList = new SharingList();
                await sharingList.ShowAsPopupAsync(0, true);
            }
            else
            {
                var sharingProvider = new ImageSharingProvider(postcardBitmap);

                InputPane.GetForCurrentView().Showing -= InputPaneShowing;
                InputPane.GetForCurrentView().Hiding -= InputPaneHiding;
                textBox.Visibility = Visibility.Collapsed;

                var shareImageList = new ShareImageList();
                // Keeps the share list open after a gallery save and shows the postcard success
                // text instead.
                shareImageList.HideAfterSavingToGallery = false;
                shareImageList.SaveToGalleryCompleteText = Renrebex.TalkingFriends.Localization.LocalizationManager.SharingListPostcardSaveSuccess;
                shareImageList.SharingProvider = sharingProvider;
                // The share subject and body come from GridManager under a different key for each
                // variant.
                if (isAssScene)
                {
                    shareImageList.ShareTitle = GridManager.Instance.GetShareText("imagePostcardUnderpants", "MAILSUBJECT");
                    shareImageList.ShareMessage = GridManager.Instance.GetShareText("imagePostcardUnderpants", "MAIL");
                }
                else
                {
                    shareImageList.ShareTitle = GridManager.Instance.GetShareText("imagePostcardFriends", "MAILSUBJECT");
                    shareImageList.ShareMessage = GridManager.Instance.GetShareText("imagePostcardFriends", "MAIL");
                }
                await shareImageList.ShowAsPopupAsync(0, true);
            }

            // Shows the text box again once the popup's task completes.
            textBox.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Builds the shared image at the engine's video size. The postcard frame is decoded as the
        /// background, and the rendered photoshooting canvas is scaled into a rectangle that holds
        /// the text.
        /// </summary>
        private async Task<WriteableBitmap> CapturePostcardImageFromCurrentScreenAsync()
        {
            var postcardRenderTargetbitmap = new RenderTargetBitmap();
            await postcardRenderTargetbitmap.RenderAsync(MainPage.Instance.PhotoshootingCanvas);

            var postcardWriteableBitmap = new WriteableBitmap(Renrebex.Core.Engine.Instance.VideoWidth, Renrebex.Core.Engine.Instance.VideoHeight);
            Renrebex.Core.Engine.Instance.DecodeFrame(postcardFrame.Name, (uint)postcardFrame.StartFrame, postcardWriteableBitmap);
            // The background is adjusted before the text is blitted, so the text pixels are not
            // affected.
            postcardWriteableBitmap.Add(new Color { A = 255, R = 0, G = 0, B = 0 });

            var buffer = await postcardRenderTargetbitmap.GetPixelsAsync();
            var postcardTextBitmap = await new WriteableBitmap(1, 1).FromPixelBuffer(buffer, postcardRenderTargetbitmap.PixelWidth, postcardRenderTargetbitmap.PixelHeight);
            var ratioTextBox = (double)postcardTextBitmap.PixelWidth / postcardTextBitmap.PixelHeight;

            Rect rectToFillWithImage;
            var textBox = this.textBox;
            if (isAssScene)
            {
                // The ass variant places the text at 25.8% and 59.6% of the frame, 60% of its
                // width wide. The height follows the text box ratio with width scaled by 1.3 and
                // height by 1.6.
                rectToFillWithImage = new Rect((int)(0.258 * postcardWriteableBitmap.PixelWidth), (int)(0.596 * postcardWriteableBitmap.PixelHeight), (int)(0.6 * postcardWriteableBitmap.PixelWidth), (int)(0.6 * postcardWriteableBitmap.PixelWidth / (textBox.Width * 1.3 / (textBox.Height * 1.6))));
            }
            else
            {
                // The text rectangle starts at 10% across and 77% down and spans 80% of the width.
                // The height keeps the text box aspect ratio: on a 480-pixel-wide frame with a box
                // 3.25 times wider than tall, it is 384 by about 118.
                rectToFillWithImage = new Rect((int)(postcardWriteableBitmap.PixelWidth * .1), (int)(0.77 * postcardWriteableBitmap.PixelHeight), (int)(0.8 * postcardWriteableBitmap.PixelWidth), (int)(0.8 * (postcardWriteableBitmap.PixelWidth) / (textBox.Width / textBox.Height)));
            }

            // Resizes the captured text with bilinear interpolation to the target rectangle, so
            // the blit copies it one to one.
            var resizedPostcardTextBitmap = postcardTextBitmap.Resize((int)rectToFillWithImage.Width, (int)rectToFillWithImage.Height, WriteableBitmapExtensions.Interpolation.Bilinear);
            postcardWriteableBitmap.Blit(rectToFillWithImage, resizedPostcardTextBitmap, new Rect(0, 0, resizedPostcardTextBitmap.PixelWidth, resizedPostcardTextBitmap.PixelHeight));
            resizedPostcardTextBitmap = null;
            postcardTextBitmap = null;
            buffer = null;

            return postcardWriteableBitmap;
        }

        private void LetterCloseButtonOnTap(object sender, TappedRoutedEventArgs e)
        {
            Main.Instance.StateManager.FireAction(CoreActions.STOP);
        }

        /// <summary>
        /// Refits the font on the UI thread after each edit, so longer text shrinks to stay inside
        /// the box.
        /// </summary>
        private void TextBoxOnTextChanged(object sender, TextChangedEventArgs textChangedEventArgs)
        {
            CommonUtils.RunOnUIThread(() => textBox.FontSize = CalcFontSize());
        }

        /// <summary>
        /// Empty text keeps the current size, since there is nothing to measure.
        /// </summary>
        private double CalcFontSize()
        {
            if (textBox.Text.Length > 0)
            {
                return CalcFontSize(textBox.Text, textBox.Width - margin.Width, textBox.Height - margin.Height, textBox.Padding.Top + textBox.Padding.Bottom);
            }
            else
            {
                return textBox.FontSize;
            }
        }

        /// <summary>
        /// Tries sizes 1, 2, 3 and so on until the measured height is no longer below the available
        /// height, then divides by 1.2. If size 24 is the first to fill the space, the result is
        /// 20. A height at or below zero after padding gives about 0.83.
        /// </summary>
        private double CalcFontSize(string msg, double width, double height, double padding)
        {
            int size = 1;
            height -= padding;

            while (CalcHeight(msg, size, width) < height)
            {
                size++;
            }

            return size / 1.2f;
        }

        /// <summary>
        /// Measures an off-screen TextBlock with the text box's font, wrapping and width, and
        /// centred alignment. The height limit of 100000 lets the measured height grow with the
        /// text.
        /// </summary>
        private double CalcHeight(string msg, int size, double width)
        {
            var textBlock = new TextBlock
            {
                TextAlignment = TextAlignment.Center,
                Width = width,
                FontSize = size,
                FontFamily = textBox.FontFamily,
                FontWeight = textBox.FontWeight,
                FontStyle = textBox.FontStyle,
                FontStretch = textBox.FontStretch,
                TextWrapping = textBox.TextWrapping,
                Text = msg
            };

            textBlock.Measure(new Size(width, 100000));
            return textBlock.ActualHeight;
        }

        /// <summary>
        /// PhotoCaptured is the only event handled; it reruns the layout and font fit.
        /// </summary>
        void IEventListener.OnEvent(int eventId, object eventData)
        {
            if (eventId == EventId.PhotoCaptured)
            {
                UpdateGUI();
            }
        }
    }
}
