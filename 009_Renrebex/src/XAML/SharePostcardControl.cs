/*
 * A popup control that shows a sliding, wrap-around set of editable postcards, plays a
 * camera-flash sound and fade when shown, and shares a bitmap of the selected postcard. Setting
 * Postcards builds one PostcardControl per postcard and refreshes the slide panel, which then
 * pulls elements back through ItemAtIndex. ShowAsync subscribes to the on-screen keyboard events,
 * which slide the panel and resize the button grid, and HideAsync removes them. The share and
 * close handlers share a lock-guarded flag so only the first press of either runs. A preventFocus
 * flag, set by taps, arrows, buttons and ItemAtIndex, cancels the delayed auto-focus started after
 * the flash.
 */
using System;
using System.Runtime.InteropServices.WindowsRuntime;
using System.Threading.Tasks;
using Windows.Foundation;
using Windows.Storage.Streams;
using Windows.UI.Popups;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Controls.Primitives;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Media.Imaging;
using Windows.UI.Xaml.Media.Animation;
using Windows.ApplicationModel;
using Windows.ApplicationModel.Activation;
using Renrebex.Sharing;
using Renrebex.UI;
using Renrebex.UI.Animations;
using Renrebex.Utils;
using Renrebex.Core;
using Renrebex.Core.Sound;
using Renrebex.FunNetworks.Grid;
using Windows.UI.ViewManagement;
using Renrebex.TalkingFriends.Localization;

namespace Renrebex.XAML {
    public partial class SharePostcardControl: UserControl, ISimplePopup, ISlidePanelItemProvider {
        /// <summary>
        /// Relative path of the sound played in ShowAsync; setting it to null skips both the sound
        /// and the flash fade and collapses FlashElement instead.
        /// </summary>
        public static string FlashSFXAudioFilePath = ".\\TalkingFriends\\Assets\\camera_flash.wav";
        /// <summary>
        /// Set by whichever of the share or close handlers runs first and not cleared anywhere
        /// here, so later presses of either button are ignored for this instance.
        /// </summary>
        private bool buttonPressed = false;
        /// <summary>
        /// Cleared only in FlashStoryboardCompleted; any tap, arrow, button press or ItemAtIndex
        /// call during its 3-second wait sets it again and cancels the automatic focus.
        /// </summary>
        private bool preventFocus = false;
        private object buttonPressedLock = new object();
        /// <summary>
        /// True while a postcard text box has focus or the on-screen keyboard is up; PostcardTapped
        /// checks it so tapping a card does not pull focus away from text being edited.
        /// </summary>
        private bool isTextboxFocused = false;
        private string shareTitle;
        private string shareMessage;
        private int ButtonGridFullHeight = CommonUtils.ScreenHeight;
        private Postcard[] postcards;
        private FrameworkElement[] postcardElements;
        private int currentPostcardIndex = 0;


        public SharePostcardControl() {
            this.InitializeComponent();

            // The panel has no elements to show until Postcards is set and calls RefreshItems.
            SlidePanelElement.ItemProvider = this;
            LocalizeComponent();

            ShareTitle = GridManager.Instance.GetShareText("image", "MAILSUBJECT");
            ShareMessage = GridManager.Instance.GetShareText("image", "MAIL");
        }

        public event EventHandler Finished;
        public event EventHandler SharingListShown;
        
        public string ShareTitle {
            get { return shareTitle; }
            set { 
                shareTitle = value;
                // A null or empty title falls back to the application name, so shared content
                // always carries a non-empty subject.
                if(shareTitle == null || shareTitle.Length == 0) {
                    shareTitle = AppConfiguration.ApplicationName;
                }
            }
        }

        public string ShareMessage {
            get { return shareMessage; }
            set { 
                shareMessage = value;
                // Only null is replaced; an empty message is kept as is.
                if(shareMessage == null) {
                    shareMessage = "";
                }
            }
        }

        public Postcard[] Postcards {
            get {
                return postcards;
            }
            set {
                postcards = value;
                if(postcards != null) {
                    // Elements are rebuilt from scratch on every assignment, so postcardElements
                    // always has the same length as postcards, which ItemAtIndex relies on.
                    postcardElements = new FrameworkElement[postcards.Length];
                    for(int i = 0, j = postcards.Length; i < j; i++) {
                        Postcard postcard = postcards[i];
                        PostcardControl postcardElement = new PostcardControl();
                        postcardElement.TextElement.GotFocus += delegate(object s, RoutedEventArgs e) {
                            isTextboxFocused = true;
                        };
                        postcardElement.TextElement.LostFocus += delegate(object s, RoutedEventArgs e) {
                            isTextboxFocused = false;
                        };

                        // The tap handler acts on the panel's selected card, not necessarily the
                        // card that raised the event.
                        postcardElement.Postcard.Tapped += PostcardTapped;
                        postcardElement.TextBoxRect = postcard.TextboxPosition;
                        postcardElement.TextBoxText = postcard.Text;
                        postcardElement.PostcardUri = postcard.ImageUri;

                        postcardElements[i] = postcardElement;
                    }
                } else {
                    postcardElements = null;
                }

                // Runs for both non-null and null values so the panel re-queries ItemAtIndex after
                // the element array changes.
                SlidePanelElement.RefreshItems();
            }
        }

        private void LocalizeComponent() {
            ShareButton.Text = LocalizationManager.Share;
            // MinWidth keeps the layout width, so the estimate below can grow the button but not
            // shrink it. The estimate is 80 plus a per-letter width: five letters give 80 + 5 * 16
            // = 160, or 80 + 5 * 30 = 230 for Japanese.
            ShareButton.MinWidth = ShareButton.Width;
            int letterWidth = 16;
            if (LocalizationManager.LanguageCode == "ja") {
                letterWidth = 30;
            }
            ShareButton.Width = 80 + ShareButton.Text.Length * letterWidth;
        }

        private void PostcardTapped(object sender, TappedRoutedEventArgs e) {
            preventFocus = true;
            PostcardControl postcardControl = ItemAtIndex(SlidePanelElement.SelectedIndex) as PostcardControl;
            if(postcardControl != null && !isTextboxFocused) {
                // The tap is marked handled only when focusing the card, so taps while typing
                // still reach the text box.
                e.Handled = true;
                postcardControl.Focus();
            }
        }

        private void LeftArrowPressed(object sender, object e) {
            preventFocus = true;
            SlidePanelElement.MoveToPrevious(false);
        }

        private void RightArrowPressed(object sender, object e) {
            preventFocus = true;
            SlidePanelElement.MoveToNext(false);
        }

        private async void ShareButtonPressed(object sender, object e) {
            bool canPress;
            // Check and set happen inside one lock so two button events cannot both pass.
            lock(buttonPressedLock) {
                canPress = !buttonPressed;
                if(canPress) {
                    buttonPressed = true;
                }
            }

            if(!canPress) {
                return;
            }
            
            preventFocus = true;
            ShareImageList shareImageList = new ShareImageList();
            shareImageList.HideAfterSavingToGallery = false;
            shareImageList.SaveToGalleryCompleteText = LocalizationManager.SharingListPostcardSaveSuccess;
            shareImageList.ShareTitle = ShareTitle;
            shareImageList.ShareMessage = ShareMessage;
            // The bitmap is rendered before the sharing provider is built, and SharingListShown
            // fires only after rendering completes.
            WriteableBitmap image = await CreatePostcard();
            shareImageList.SharingProvider = new ImageSharingProvider(image);
            
            if(SharingListShown != null) {
                SharingListShown(this, null);
            }

            // Finished is raised only once the sharing popup's task completes.
            await shareImageList.ShowAsPopupAsync(0, true);
            if(Finished != null) {
                Finished(this, null);
            }
        }

        private async Task<WriteableBitmap> CreatePostcard() {
            FrameworkElement element = ItemAtIndex(SlidePanelElement.SelectedIndex);
            RenderTargetBitmap renderTargetBitmap = new RenderTargetBitmap();
            // Renders the currently selected postcard element; the pixel buffer is then handed
            // over with the render's own pixel width and height, so the 1x1 size of the new bitmap
            // does not set the output size.
            await renderTargetBitmap.RenderAsync(element);

            IBuffer pixelBuffer = await renderTargetBitmap.GetPixelsAsync();
            return await new WriteableBitmap(1, 1).FromPixelBuffer(pixelBuffer, renderTargetBitmap.PixelWidth, renderTargetBitmap.PixelHeight);
        }

        private void CloseButtonPressed(object sender, object e) {
            bool canPress;
            lock(buttonPressedLock) {
                canPress = !buttonPressed;
                if(canPress) {
                    buttonPressed = true;
                }
            }

            if(!canPress) {
                return;
            }

            preventFocus = true;
            if(Finished != null) {
                Finished(this, null);
            }
        }

        private void InputPaneHiding(InputPane sender, InputPaneVisibilityEventArgs args) {
            // Slides the panel from its current vertical offset back to 0 over 300 ms and restores
            // the full-height, centred button grid.
            args.EnsuredFocusedElementInView = false;
            TranslateTransform transform = SlidePanelElement.RenderTransform as TranslateTransform;
            float currentY = 0;
            if (transform != null)
            {
                currentY = (float)transform.Y;
            }

            AnimationHelper.CreateTranslateAnimation(SlidePanelElement, 0, currentY, 0, 0, 300, EasingFunction.Linear, EasingFunction.Linear, true);
            ButtonsGrid.Height = RootElement.ActualHeight;
            ButtonsGrid.VerticalAlignment = VerticalAlignment.Center;
            isTextboxFocused = false;
        }

        private void InputPaneShowing(InputPane sender, InputPaneVisibilityEventArgs args) {
            args.EnsuredFocusedElementInView = true;
            Rect keyboardRect = args.OccludedRect;
            // Moves the panel up by the keyboard height less 80: a 400-pixel keyboard gives -320.
            // The button grid then loses 300 pixels of height and aligns to the top.
            AnimationHelper.CreateTranslateAnimation(SlidePanelElement, 0, 0, 0, -(float)keyboardRect.Height + 80, 300, EasingFunction.Linear, EasingFunction.Linear, true);

            ButtonsGrid.Height = RootElement.ActualHeight - 300;
            ButtonsGrid.VerticalAlignment = VerticalAlignment.Top;
            isTextboxFocused = true;
        }

        async public Task<bool> ShowAsync() {
            // Removing before adding keeps one subscription per handler even if ShowAsync is
            // called more than once.
            Windows.UI.ViewManagement.InputPane.GetForCurrentView().Showing -= InputPaneShowing;
            Windows.UI.ViewManagement.InputPane.GetForCurrentView().Hiding -= InputPaneHiding;
            Windows.UI.ViewManagement.InputPane.GetForCurrentView().Showing += InputPaneShowing;
            Windows.UI.ViewManagement.InputPane.GetForCurrentView().Hiding += InputPaneHiding;
            
            ButtonsGrid.Height = CommonUtils.ScreenHeight;
            if(FlashSFXAudioFilePath != null) {
                // The fade runs from opacity 1 to 0 over 300 ms; the method returns true at once
                // without waiting for it, and focus scheduling happens on completion.
                Storyboard storyboard = AnimationHelper.CreateOpacityAnimation(FlashElement, 1, 0, 300, EasingFunction.QuadraticEaseOut);
                SoundEffect.Play(FlashSFXAudioFilePath, 1);
                storyboard.Completed += FlashStoryboardCompleted;
            } else {
                FlashElement.Visibility = Visibility.Collapsed;
            }

            return true;
        }

        async private void FlashStoryboardCompleted(object sender, object e) {
            // ItemAtIndex sets preventFocus, so the flag must be cleared after this lookup, not
            // before, or the focus would always be cancelled.
            PostcardControl postcardControl = ItemAtIndex(SlidePanelElement.SelectedIndex) as PostcardControl;
            if(postcardControl != null) {
                preventFocus = false;
                // Focuses the selected card after 3 seconds only if no interaction set
                // preventFocus during the wait.
                await Task.Delay(3000);
                if(!preventFocus) {
                    postcardControl.Focus();
                }
            }
        }

        public async Task<bool> HideAsync() {
            // Hiding only detaches the keyboard handlers; the Finished event is what signals the
            // control is done.
            Windows.UI.ViewManagement.InputPane.GetForCurrentView().Showing -= InputPaneShowing;
            Windows.UI.ViewManagement.InputPane.GetForCurrentView().Hiding -= InputPaneHiding;
            return true;
        }

        public FrameworkElement ItemAtIndex(int index) {
            // Returns null with no elements, and with one element for every index except 0, so a
            // single card is not repeated as its own neighbour.
            if(postcardElements == null || postcardElements.Length == 0 || postcardElements.Length == 1 && index != 0) {
                return null;
            }
            // Wraps any index into range: with 3 postcards, -1 % 3 = -1, plus 3 gives 2, and 4
            // gives 1.
            int itemIndex = index % postcards.Length;
            if(itemIndex < 0) {
                itemIndex += postcards.Length;
            }

            // Every lookup, including those made by the panel, cancels a pending auto-focus.
            preventFocus = true;
            return postcardElements[itemIndex];
        }
    }
}
