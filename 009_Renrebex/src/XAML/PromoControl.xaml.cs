/*
 * A promotional popup that cycles through promo images, shows a localized price on its buy button
 * and starts an in-app purchase when that button is pressed. Setting PromoImages loads the bitmaps
 * asynchronously into a list that the cycling loop reads. ShowAsync fades the control in and then
 * starts that loop, and HideAsync stops the loop before fading out. A press is guarded by a
 * lock-protected flag and checked against connectivity and, in child mode, a child lock. The
 * control then listens on the event bus for the purchase result, and a successful purchase of its
 * item sets DidUpgrade and raises Finished, as the close button also does.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Windows.Foundation;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Media.Imaging;
using Renrebex.TalkingFriends.Events;
using Renrebex.TalkingFriends.Billing;
using Renrebex.Utils;
using Renrebex.TalkingFriends.Localization;
using Renrebex.UI.Animations;
using Renrebex.UI.Themes;
using Renrebex.UI;
using Renrebex.WinUtils.Log;
using Renrebex.TalkingFriends;

namespace Renrebex.XAML {
    public sealed partial class PromoControl : UserControl, ISimplePopup, IEventListener {
        /// <summary>
        /// Raised with null event args by the close button and after a completed purchase of this
        /// control's item; the control does not hide itself.
        /// </summary>
        public event EventHandler Finished;

        /// <summary>
        /// Becomes true only after a PURCHASED state change for the current IAP id arrives in
        /// OnEvent.
        /// </summary>
        public bool DidUpgrade { get; private set; }

        public string DescriptionText {
            get {
                return this.DescriptionTextElement.Text;
            }
            set {
                this.DescriptionTextElement.Text = value;
            }
        }

        public string NoAdsText {
            get {
                return this.NoAdsTextElement.Text;
            }
            set {
                this.NoAdsTextElement.Text = value;
            }
        }

        /// <summary>
        /// Assigning replaces the URI array and starts reloading the bitmaps.
        /// </summary>
        public Uri[] PromoImages {
            get {
                return this.bitmapUris;
            }
            set {
                this.bitmapUris = value;
                this.LoadBitmaps();
            }
        }

        /// <summary>
        /// Per-image display time in milliseconds, indexed like PromoImages; indexes past its end,
        /// or every index when it is null, use defaultCycleDuration.
        /// </summary>
        public int[] PromoImageTimings {
            get {
                return this.bitmapDelays;
            }
            set {
                this.bitmapDelays = value;
            }
        }

        private string iapId;
        /// <summary>
        /// Setting the id also rewrites the buy button text: with a known price it is the price, a
        /// newline and the localized paid label; with a null id or no price it is the label alone.
        /// </summary>
        public string IAPid {
            get {
                return this.iapId;
            }
            set {
                this.iapId = value;
                var s = iapId != null ? PurchaseManager.Instance.GetPrice(iapId) : null;
                if (s != null) {
                    var extraString = LocalizationManager.PromoPaid;
                    this.FreeButtonElement.Text = s + "\n" + extraString;
                } else {
                    this.FreeButtonElement.Text = LocalizationManager.PromoPaid;
                }
            }
        }

        private bool cycling;
        private int currentImage;
        private Uri[] bitmapUris;
        private int[] bitmapDelays;
        /// <summary>
        /// Filled in URI order, because each load is awaited before the next one starts.
        /// </summary>
        private List<BitmapImage> images = new List<BitmapImage>();
        // if bitmapDelays array is not set use this for all images
        private static int defaultCycleDuration = 2000;
        private static async void PreloadImages() {
        }
        /// <summary>
        /// Guards the pressed flag, which stops a second press from starting another purchase while
        /// one is pending.
        /// </summary>
        private object buttonLock = new object();

        static PromoControl() {
            PreloadImages();
        }

        public PromoControl() {
            this.InitializeComponent();
            LocalizeComponent();
            ApplyStyles();
        }

        /// <summary>
        /// Clearing first keeps a reassigned PromoImages from appending to the old images; while
        /// loading, CycleImages sees a partial list and shows only the images loaded so far.
        /// </summary>
        private async void LoadBitmaps() {
            this.images.Clear();
            for (int i = 0; i < this.bitmapUris.Length; i++) {
                var image = await ImageUtils.GetBitmapImageAsync(this.bitmapUris[i]);
                this.images.Add(image);
            }
        }

        private void ApplyStyles() {
            UITheme.AssignSource(BackgroundImageElement, UITheme.DefaultModalViewBackgroundUri);
            UITheme.AssignSource(NoAdsImageElement, UITheme.PromoDialogNoAdsUri);
            UITheme.AssignForegroundColor(NoAdsTextElement, UITheme.PromoDialogNoAdsForegroundColor);

            UITheme.AssignSource(FreeButtonElement, UITheme.DefaultButtonBackgroundUri);
            UITheme.AssignForegroundColor(FreeButtonElement, UITheme.DefaultButtonTextColor);
            UITheme.AssignForegroundColor(DescriptionTextElement, UITheme.PromoDialogDescriptionForegroundColor);

            UITheme.AssignSource(CloseButtonElement, UITheme.DefaultCloseButtonUri);
        }

        private void LocalizeComponent() {
            this.NoAdsText = LocalizationManager.PromoNoads;
        }

        public void CloseButtonPressed(object sender, object args) {
            if (this.Finished != null) {
                this.Finished(this, null);
            }
        }

        /// <summary>
        /// Returns at once if a loop is already running, so repeated ShowAsync calls do not start a
        /// second loop. The delay is looked up after CycleImages has advanced currentImage, so with
        /// three images and delays {1000, 2000, 3000}, showing image 0 is followed by a 2000 ms
        /// wait. The loop ends at the first check after StopImageCycling clears the flag.
        /// </summary>
        private async void StartImageCycling() {
            if (this.cycling) {
                return;
            }
            this.cycling = true;
            while(this.cycling) {
                CycleImages();
                var d = (this.bitmapDelays != null && this.currentImage < this.bitmapDelays.Length) ? this.bitmapDelays[this.currentImage] : PromoControl.defaultCycleDuration;
                await Task.Delay(d);
            }
        }

        private void StopImageCycling() {
            this.cycling = false;
        }

        /// <summary>
        /// Shows the image at currentImage and advances the index, wrapping at the end, so with
        /// three images it runs 0, 1, 2, 0. If the index is past the list, for example after the
        /// list was cleared for a reload, the image is blanked and the index stays unchanged.
        /// </summary>
        private void CycleImages() {
            if (this.images == null || this.currentImage >= this.images.Count) {
                this.PromoImage.Source = null;
                return;
            }
            this.PromoImage.Source = this.images[this.currentImage];
            this.currentImage++;
            if (this.currentImage >= this.images.Count) {
                this.currentImage = 0;
            }
        }

        /// <summary>
        /// Does nothing unless the purchase manager knows a price for iapId. The lock makes the
        /// check-and-set of pressed atomic, so only the first of overlapping presses goes on; the
        /// flag is cleared again when there is no connection, when the child lock is not passed, or
        /// later in OnEvent.
        /// </summary>
        async void FreeButtonPressed(object sender, object args) {
            if (PurchaseManager.Instance.GetPrice(this.iapId) == null) {
                Logger.Debug("Purchase manager has no IAP with id:" + this.iapId);
                return;
            }

            var pressedBefore = false;
            lock (this.buttonLock) {
                if (this.pressed) {
                    return;
                }
                this.pressed = true;
            }

            // Tells the user with a system dialog and re-enables the button.
            if (!CommonUtils.IsInternetConnectionAvailable()) {
                await SystemDialog.ShowAsync("", LocalizationManager.NoInternetConnection, new string[] { LocalizationManager.Ok });
                pressedBefore = false;
                lock (this.buttonLock) {
                    this.pressed = pressedBefore;
                }
                return;
            }

            // In child mode PreventGamePlayback is in effect while the child lock popup is shown,
            // and the purchase goes on only on ChildLockResult.Success.
            if (TalkingFriendsApplicationSettings.IsChildMode) {
                Core.AppManager.PreventGamePlayback("FullVersionBuyChildLockPopup");
                var childLockControl = new ChildLockControl();
                await childLockControl.ShowAsPopupAsync(0, true);
                Core.AppManager.AllowGamePlayback("FullVersionBuyChildLockPopup");
                if (childLockControl.Result != ChildLockResult.Success) {
                    pressedBefore = false;
                    lock (this.buttonLock) {
                        this.pressed = pressedBefore;
                    }
                    return;
                }
            }

            // The listener is added before Buy so that a state change raised while Buy runs can
            // reach OnEvent, which removes it.
            EventBus.Instance.AddListener(CommonEvents.BILLING_PURCHASE_STATE_CHANGE, this);
            PurchaseManager.Instance.Buy(this.iapId, null);
        }

        /// <summary>
        /// Ignores other events, other data types and other items. For this item any state change
        /// removes the listener and releases the button, but only PURCHASED confirms the
        /// transaction, sets DidUpgrade and raises Finished.
        /// </summary>
        public void OnEvent(int eventId, object eventData) {
            if (eventId == CommonEvents.BILLING_PURCHASE_STATE_CHANGE) {
                var data = eventData as PurchaseStateChangeData;
                if (data == null || data.ItemId != this.iapId) {
                    return;
                }
                EventBus.Instance.RemoveListener(CommonEvents.BILLING_PURCHASE_STATE_CHANGE, this);
                if (data.PurchaseState == PurchaseState.PURCHASED) {
                    PurchaseManager.Instance.ConfirmPurchaseProcessed(data.TransactionId);
                    this.DidUpgrade = true;
                    // we will hide the promo, because it will most likely have just bought ads free implicitly
                    if (this.Finished != null) {
                        this.Finished(this, null);
                    }
                }
                lock (this.buttonLock) {
                    this.pressed = false;
                }
            }
        }

        private bool pressed;

        /// <summary>
        /// Fades opacity from 0 to 1 over 400 ms and waits the same time before starting the
        /// cycling loop, which is not awaited; always returns true.
        /// </summary>
        public async Task<bool> ShowAsync() {
            AnimationHelper.CreateOpacityAnimation(
                this,
                0f, 1f,
                400, EasingFunction.SineEaseInOut, true);

            await Task.Delay(400);
            this.StartImageCycling();

            return true;
        }


        /// <summary>
        /// Stops cycling first, so the loop shows no further image after its current wait, then
        /// fades out over 400 ms; always returns true.
        /// </summary>
        public async Task<bool> HideAsync() {
            this.StopImageCycling();
            AnimationHelper.CreateOpacityAnimation(
                this,
                1f, 0f,
                400, EasingFunction.SineEaseInOut, true);

            await Task.Delay(400);
            return true;
        }
    }
}
