/*
 * Shows a star-rating popup, then either asks for a comment (fewer than five stars) or offers the
 * store rating page (five stars). ShowRateAsync is the entry point. It lets one caller through at
 * a time, returns the stored rating if one exists, and skips the dialog when offline or in child
 * mode. Otherwise it shows a new control as a popup and then saves Rating and RatingComment. The
 * button handlers share the buttonPressed flag under a lock so only one acts at a time; close,
 * send and store leave it set and raise Finished. While shown, the control moves the current page
 * up when the on-screen keyboard appears.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices.WindowsRuntime;
using System.Threading;
using System.Threading.Tasks;

using Windows.Foundation;
using Windows.UI;
using Windows.UI.ViewManagement;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Media.Imaging;
using Windows.UI.Xaml.Navigation;

using Renrebex.Navigation;
using Renrebex.TalkingFriends;
using Renrebex.TalkingFriends.Localization;
using Renrebex.UI;
using Renrebex.UI.Animations;
using Renrebex.UI.Themes;
using Renrebex.Utils;
using Renrebex.WinUtils.Storage;


namespace Renrebex.XAML
{
    public sealed partial class RateDialogControl : UserControl, ISimplePopup
    {
        ///////////////////////////////////////////////////////////////////
        // STATIC
        ///////////////////////////////////////////////////////////////////

        static IsolatedStorageProperty<int> userRating =
            new IsolatedStorageProperty<int>("userAppRating", -1);

        /// <summary>
        /// Saved comment, null until a dialog has finished. It is written together with userRating,
        /// whose default of -1 means no rating has been stored yet.
        /// </summary>
        static IsolatedStorageProperty<string> userRatingComment =
            new IsolatedStorageProperty<string>("userRatingComment", null);

        /// <summary>
        /// Empty star images by star position 0 to 4. UpdateStars pairs entry i with
        /// StarsGridElement.Children[i], and RateButtonPressed treats this length as the top
        /// rating.
        /// </summary>
        static BitmapImage[] RatingEmptyStars = new BitmapImage[]
        {
            new BitmapImage(CommonUtils.CreatePlatformUri("/Images/empty_star_sad.png", "TalkingFriends")),
            new BitmapImage(CommonUtils.CreatePlatformUri("/Images/empty_star.png", "TalkingFriends")),
            new BitmapImage(CommonUtils.CreatePlatformUri("/Images/empty_star_neutral.png", "TalkingFriends")),
            new BitmapImage(CommonUtils.CreatePlatformUri("/Images/empty_star.png", "TalkingFriends")),
            new BitmapImage(CommonUtils.CreatePlatformUri("/Images/empty_star_happy.png", "TalkingFriends"))
        };

        /// <summary>
        /// Full star images in the same order; must be as long as RatingEmptyStars because
        /// UpdateStars indexes both with the same i.
        /// </summary>
        static BitmapImage[] RatingFullStars = new BitmapImage[]
        {
            new BitmapImage(CommonUtils.CreatePlatformUri("/Images/full_star_sad.png", "TalkingFriends")),
            new BitmapImage(CommonUtils.CreatePlatformUri("/Images/full_star.png", "TalkingFriends")),
            new BitmapImage(CommonUtils.CreatePlatformUri("/Images/full_star_neutral.png", "TalkingFriends")),
            new BitmapImage(CommonUtils.CreatePlatformUri("/Images/full_star.png", "TalkingFriends")),
            new BitmapImage(CommonUtils.CreatePlatformUri("/Images/full_star_happy.png", "TalkingFriends"))
        };

        ///////////////////////////////////////////////////////////////////
        // END OF STATIC
        ///////////////////////////////////////////////////////////////////

        private bool buttonPressed = false;
        /// <summary>
        /// Guards buttonPressed; every handler checks and sets the flag inside this lock before
        /// doing anything.
        /// </summary>
        private object buttonPressedLock = new object();
        /// <summary>
        /// Backing delegate for Finished, swapped with Interlocked.CompareExchange instead of a
        /// lock.
        /// </summary>
        private EventHandler finished;

        /// <summary>
        /// Zero-based index of the chosen star, -1 when none is chosen. Rating adds one, so -1
        /// reads as 0 and index 4 reads as 5.
        /// </summary>
        private int rating = -1;
        
        /// <summary>
        /// Starts with rating -1, so UpdateStars shows all stars empty, and only the rating view is
        /// visible.
        /// </summary>
        public RateDialogControl()
        {
            // Must run first: every later call uses elements it creates.
            this.InitializeComponent();
            this.ApplyStyles();
            this.LocalizeComponent();
            this.UpdateStars();
            this.RateGridElement.Visibility = Windows.UI.Xaml.Visibility.Visible;
            this.RateOnStoreGridElement.Visibility = Windows.UI.Xaml.Visibility.Collapsed;
            this.CommentGridElement.Visibility = Windows.UI.Xaml.Visibility.Collapsed;
        }

        /// <summary>
        /// Add and remove are lock-free so handlers can be attached from any thread.
        /// </summary>
        public event EventHandler Finished
        {
            add
            {
                EventHandler oldValue, newValue;
                // Reads the current delegate and builds the combined one, then stores it only if
                // the field still holds the value read; otherwise it retries with the newer value.
                do
                {
                    oldValue = this.finished;
                    newValue = (EventHandler)Delegate.Combine(oldValue, value);
                }
                while (Interlocked.CompareExchange(ref this.finished, newValue, oldValue) != oldValue);
            }

            // Same retry pattern as add, using Delegate.Remove.
            remove
            {
                EventHandler oldValue, newValue;
                do
                {
                    oldValue = this.finished;
                    newValue = (EventHandler)Delegate.Remove(oldValue, value);
                }
                while (Interlocked.CompareExchange(ref this.finished, newValue, oldValue) != oldValue);
            }
        }

        /// <summary>
        /// One-based rating: 0 when no star was chosen, 1 to 5 otherwise.
        /// </summary>
        public int Rating
        {
            get
            {
                return rating + 1;
            }
        }

        /// <summary>
        /// Stays empty unless SendButtonPressed stores non-empty text.
        /// </summary>
        private string ratingComment = "";
        public string RatingComment
        {
            get
            {
                return ratingComment;
            }
        }

        /// <summary>
        /// Applies the theme's images and text colours to the named elements of all three views.
        /// </summary>
        private void ApplyStyles()
        {
            UITheme.AssignSource(this.CloseButtonElement, UITheme.DefaultCloseButtonUri);
            UITheme.AssignSource(this.BackgroundImage, UITheme.DefaultModalViewBackgroundUri);

            UITheme.AssignForegroundColor(this.RateTitleElement, UITheme.DefaultTitleTextColor);
            UITheme.AssignForegroundColor(this.CommentTitleElement, UITheme.DefaultTextColor);
            // Only the comment title is set to bold.
            this.CommentTitleElement.FontWeight = Windows.UI.Text.FontWeights.Bold;
            UITheme.AssignForegroundColor(this.CommentInputElement, UITheme.DefaultMultiLineInputBoxTextColor);
            UITheme.AssignForegroundColor(this.RateOnStoreTitleElement, UITheme.DefaultTitleTextColor);
            UITheme.AssignForegroundColor(this.RateOnStoreMessageElement, UITheme.DefaultTextColor);

            UITheme.AssignForegroundColor(this.RateButtonElement, UITheme.DefaultButtonTextColor);
            UITheme.AssignSource(this.RateButtonElement, UITheme.DefaultButtonBackgroundUri);
            UITheme.AssignForegroundColor(this.SendCommentButtonElement, UITheme.DefaultButtonTextColor);
            UITheme.AssignSource(this.SendCommentButtonElement, UITheme.DefaultButtonBackgroundUri);
            UITheme.AssignForegroundColor(this.RateOnStoreButtonElement, UITheme.DefaultButtonTextColor);
            UITheme.AssignSource(this.RateOnStoreButtonElement, UITheme.DefaultButtonBackgroundUri);
        }

        /// <summary>
        /// Sets reading direction and localized texts for all three views.
        /// </summary>
        private void LocalizeComponent()
        {
            this.RateTitleElement.FlowDirection = LocalizationManager.FlowDirection;
            this.CommentTitleElement.FlowDirection = LocalizationManager.FlowDirection;
            this.CommentInputElement.FlowDirection = LocalizationManager.FlowDirection;
            this.RateOnStoreTitleElement.FlowDirection = LocalizationManager.FlowDirection;
            this.RateOnStoreMessageElement.FlowDirection = LocalizationManager.FlowDirection;

            this.RateTitleElement.Text = LocalizationManager.RateHowMuchDoYouLike;
            this.RateButtonElement.Text = LocalizationManager.Ok;
            this.RateOnStoreTitleElement.Text = LocalizationManager.RateThanks;
            this.CommentTitleElement.Text = LocalizationManager.RateWhatYouDidntLike;
            this.CommentInputElement.PlaceholderText = LocalizationManager.RateYourText;
            this.RateOnStoreMessageElement.Text = LocalizationManager.RateCanYouAlsoRateIt;
            this.SendCommentButtonElement.Text = LocalizationManager.RateSendButton;
            this.RateOnStoreButtonElement.Text = LocalizationManager.RateButton;
            this.RateOnStoreButtonElement.MaxWidth = 230;
        }

        /// <summary>
        /// Sets the flag and never clears it, so after closing no other button acts. Then it raises
        /// Finished with null arguments.
        /// </summary>
        private void CloseButtonPressed(object sender, object args)
        {
            lock (this.buttonPressedLock)
            {
                if (this.buttonPressed)
                {
                    return;
                }
                this.buttonPressed = true;
            }

            if (this.finished != null)
            {
                this.finished(this, null);
            }
        }

        /// <summary>
        /// Only dims the send button to half opacity while the box is empty; SendButtonPressed
        /// performs the actual empty check.
        /// </summary>
        private void CommentTextChanged(object sender, object args)
        {
            if (this.CommentInputElement.Text.Length > 0)
            {
                this.SendCommentButtonElement.Opacity = 1;
            }
            else
            {
                this.SendCommentButtonElement.Opacity = 0.5;
            }
        }

        /// <summary>
        /// Fills every star up to and including rating. For rating 2, stars 0, 1 and 2 are full and
        /// 3 and 4 are empty. The first five children of StarsGridElement must be Images.
        /// </summary>
        private void UpdateStars()
        {
            for (int i = 0; i < RatingEmptyStars.Length; i++)
            {
                Image image = this.StarsGridElement.Children[i] as Image;
                if (rating >= i)
                {
                    image.Source = RatingFullStars[i];
                }
                else
                {
                    image.Source = RatingEmptyStars[i];
                }
            }
        }

        /// <summary>
        /// The tapped star's position among its parent panel's children becomes the rating; tapping
        /// the third star gives index 2 and Rating 3.
        /// </summary>
        private void StarButtonPressed(object sender, object args)
        {
            lock (this.buttonPressedLock)
            {
                if (this.buttonPressed)
                {
                    return;
                }
                this.buttonPressed = true;
            }

            int index = ((Panel)((FrameworkElement)sender).Parent).Children.IndexOf(((UIElement)sender));
            rating = index;
            this.UpdateStars();
            // The confirm button becomes visible only once a star has been chosen.
            RateButtonElement.Visibility = Windows.UI.Xaml.Visibility.Visible;

            // Clears the flag so the user can tap other stars.
            lock (this.buttonPressedLock)
            {
                this.buttonPressed = false;
            }
        }

        /// <summary>
        /// Leaves the rating view for one of the two follow-up views.
        /// </summary>
        private void RateButtonPressed(object sender, object args)
        {
            lock (this.buttonPressedLock)
            {
                if (this.buttonPressed)
                {
                    return;
                }
                this.buttonPressed = true;
            }

            this.RateGridElement.Visibility = Windows.UI.Xaml.Visibility.Collapsed;
            // True only for the top star: index 4 gives 5 == 5, so the store view opens. Index 2
            // gives 3, so the comment view opens.
            if (rating + 1 == RatingEmptyStars.Length)
            {
                this.RateOnStoreGridElement.Visibility = Windows.UI.Xaml.Visibility.Visible;
            }
            else
            {
                this.CommentGridElement.Visibility = Windows.UI.Xaml.Visibility.Visible;
            }
            
            // Cleared so the buttons of the newly shown view can act.
            lock (this.buttonPressedLock)
            {
                this.buttonPressed = false;
            }
        }

        /// <summary>
        /// Ends the dialog only when there is a comment to keep.
        /// </summary>
        private void SendButtonPressed(object sender, object args)
        {
            lock (this.buttonPressedLock)
            {
                if (this.buttonPressed)
                {
                    return;
                }
                this.buttonPressed = true;
            }
            // An empty comment clears the flag and returns, so the user can type and press again.
            if (this.CommentInputElement.Text.Length == 0)
            {
                lock (this.buttonPressedLock)
                {
                    this.buttonPressed = false;
                }
                return;
            }
            // The text is kept before Finished is raised, and the flag stays set, so no further
            // button acts.
            ratingComment = this.CommentInputElement.Text;
            if (this.finished != null)
            {
                this.finished(this, null);
            }
        }

        /// <summary>
        /// Async void: runs as a fire-and-forget event handler.
        /// </summary>
        private async void RateOnStoreButtonPressed(object sender, object args)
        {
            lock (this.buttonPressedLock)
            {
                if (this.buttonPressed)
                {
                    return;
                }
                this.buttonPressed = true;
            }

            Uri ratingUri = null;
            try
            {
                // When either IsProd or IsDevel is set, the simulator link is used; otherwise the
                // one from CurrentApp.
                if (TalkingFriendsSettings.IsProd || TalkingFriendsSettings.IsDevel)
                {
                    ratingUri = Windows.ApplicationModel.Store.CurrentAppSimulator.LinkUri;
                }
                else
                {
                    ratingUri = Windows.ApplicationModel.Store.CurrentApp.LinkUri;
                }
            }
            catch (Exception) { }
            if (ratingUri != null)
            {
                await Windows.System.Launcher.LaunchUriAsync(ratingUri);
            }
            // Raised only after the launch request has been awaited.
            if (this.finished != null)
            {
                this.finished(this, null);
            }
        }

        /// <summary>
        /// Also true after a dialog that was closed without choosing a star, because Rating 0 is
        /// stored and 0 &gt;= 0.
        /// </summary>
        public static bool DidRate
        {
            get
            {
                return userRating.Value >= 0;
            }
        }

        /// <summary>
        /// Each early return releases the semaphore itself. A stored rating is returned as is;
        /// offline or child mode returns -1 and stores nothing, so the dialog can appear on a later
        /// call.
        /// </summary>
        public static async Task<int> ShowRateAsync()
        {
            // With a count of one, a second concurrent caller waits here, then finds the first
            // caller's stored rating and returns it.
            await rateSemaphore.WaitAsync();
            if (userRating.Value >= 0)
            {
                rateSemaphore.Release();
                return userRating.Value;
            }
            if (!CommonUtils.IsInternetConnectionAvailable())
            {
                rateSemaphore.Release();
                return -1;
            }
            if (TalkingFriendsApplicationSettings.IsChildMode)
            {
                rateSemaphore.Release();
                return -1;
            }
            RateDialogControl rdc = new RateDialogControl();
            await rdc.ShowAsPopupAsync(0, true);
            // Stores whatever Rating the control ends with, including 0 when no star was chosen.
            userRating.Value = rdc.Rating;
            userRatingComment.Value = rdc.RatingComment;
            rateSemaphore.Release();
            return rdc.Rating;
        }

        /// <summary>
        /// Initial and maximum count of one, so only one ShowRateAsync call proceeds at a time.
        /// </summary>
        private static SemaphoreSlim rateSemaphore = new SemaphoreSlim(1, 1);

        /// <summary>
        /// Share of screen height the page moves up when the keyboard shows; on an 800-pixel screen
        /// the page moves up 200 pixels.
        /// </summary>
        private static double PercentageHeight = 0.25;

        /// <summary>
        /// Unsubscribes itself and puts the page back at its original position.
        /// </summary>
        private void RateDialogControl_Hiding(InputPane sender, InputPaneVisibilityEventArgs args)
        {
            sender.Hiding -= RateDialogControl_Hiding;
            Page p = NavigationManager.CurrentPage;
            p.RenderTransform = new TranslateTransform { Y = 0 };
        }

        /// <summary>
        /// Removing before adding keeps at most one Hiding subscription from this control.
        /// </summary>
        private void RateDialogControl_Showing(InputPane sender, InputPaneVisibilityEventArgs args)
        {
            sender.Hiding -= RateDialogControl_Hiding;
            sender.Hiding += RateDialogControl_Hiding;

            // Tells the system not to scroll the focused element into view itself; the page is
            // moved up instead.
            args.EnsuredFocusedElementInView = false;
            Page p = NavigationManager.CurrentPage;
            p.RenderTransform = new TranslateTransform { Y = -CommonUtils.ScreenHeight * PercentageHeight };
        }
        
        /// <summary>
        /// Fades the background in over 300 ms and starts following the keyboard. The delay waits
        /// for the fade to end.
        /// </summary>
        public async Task<bool> ShowAsync()
        {
            AnimationHelper.CreateOpacityAnimation(this.PopupBackground, 0, 1, 300, EasingFunction.SineEaseInOut, true);
            // Removed before adding so a repeated ShowAsync does not subscribe twice.
            InputPane.GetForCurrentView().Showing -= RateDialogControl_Showing;
            InputPane ip = InputPane.GetForCurrentView();
            ip.Showing += RateDialogControl_Showing;
            await Task.Delay(300);
            return true;
        }

        /// <summary>
        /// Fades the background out, waits for the fade, then stops following the keyboard. A
        /// pending Hiding subscription stays until the keyboard next hides.
        /// </summary>
        public async Task<bool> HideAsync()
        {
            AnimationHelper.CreateOpacityAnimation(this.PopupBackground, 1, 0, 300, EasingFunction.SineEaseInOut, true);
            await Task.Delay(300);
            Windows.UI.ViewManagement.InputPane.GetForCurrentView().Showing -= RateDialogControl_Showing;
            return true;
        }
    }
}
