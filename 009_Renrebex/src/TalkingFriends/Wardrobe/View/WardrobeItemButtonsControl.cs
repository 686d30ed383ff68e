/*
 * Shows the action buttons for one wardrobe entry and keeps them matched to the state of the
 * add-on behind it. UpdateView reads the item's add-on, disables every button, picks a ButtonMode
 * from the add-on state, and then re-enables only the buttons that mode uses. The ButtonMode
 * setter first collapses or hides every button group and then reveals the ones for the chosen
 * mode. LayoutMode decides whether the secondary buttons are collapsed or only made transparent
 * and untouchable. Taps become wardrobe actions fired through StateManager, and the recycle button
 * must be held for a timer interval before a sell dialog opens.
 */
using System;
using System.Threading.Tasks;
using Windows.Foundation.Collections;
using Windows.UI;
using Windows.UI.Popups;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Controls.Primitives;
using Windows.UI.Xaml.Media;
using Renrebex.UI;
using Renrebex.UI.Themes;
using Renrebex.TalkingFriends.Addons;
using Renrebex.TalkingFriends.Wardrobe.Model;
using Renrebex.TalkingFriends.Localization;
using Renrebex.UI.State;
using Windows.UI.Xaml.Input;
using Renrebex.Utils;
using Windows.System;
using Renrebex.XAML;


namespace Renrebex.TalkingFriends.Wardrobe.View
{
    public sealed partial class WardrobeItemButtonsControl : UserControl
    {
        // Action to fire when Gift Button is used
        public Action OnGiftButtonUseAction;

        /// <summary>
        /// These static fields copy the localized strings once, when the class is first used, so a
        /// later change to LocalizationManager is not picked up by these labels.
        /// </summary>
        private static string pendingLocalizedString = LocalizationManager.Pending;
        private static string downloadingLocalizedString = LocalizationManager.Downloading;
        private static string extractingLocalizedString = LocalizationManager.Extracting;
        private static string errorLocalizedString = LocalizationManager.Error;
        private static string downloadLocalizedString = LocalizationManager.Download;
        private static string updateLocalizedString = LocalizationManager.Update;
        private static string retryLocalizedString = LocalizationManager.Retry;

        /// <summary>
        /// Public and writable by other code. It is read only when ButtonMode is set to Use, so
        /// changing it later does not relabel a button that already shows it.
        /// </summary>
        public static string GiftButtonUseLocalizedString = "[Use]";

        #region private members
        private LayoutModeType layoutMode;
        private ButtonModeType buttonMode;
        /// <summary>
        /// This default is replaced in the constructor by LocalizeComponent. SetShowPriceOnly joins
        /// it to the formatted price with one space.
        /// </summary>
        private string buyForLocalizedString = "Buy For";

        public Boolean darkTheme;
        /// <summary>
        /// Picks a contrasting colour for the status text: a dark theme gives black text and any
        /// other theme gives white. Only the download status text block is affected.
        /// </summary>
        public Boolean DarkTheme {
            get { return darkTheme; }
            set { 
                darkTheme = value;
                if (darkTheme) {
                    this.downloadStatusTextBlock.Foreground = new SolidColorBrush(Colors.Black);
                }
                else {
                    this.downloadStatusTextBlock.Foreground = new SolidColorBrush(Colors.White);
                }
            }
        }

        private IWardrobeItem wardrobeItem;
        /// <summary>
        /// Stays "0" until UpdateView formats an add-on price. SetShowPriceOnly reads it, so
        /// calling that method before UpdateView labels the buy button with 0.
        /// </summary>
        private string formattedPrice = "0";

        /// <summary>
        /// showPriceOnly is stored by SetShowPriceOnly and applied again by UpdateView so the buy
        /// label follows each new price.
        /// </summary>
        private Boolean showPriceOnly;
        /// <summary>
        /// Both on/off flags are stored by SetShowOnOffButtonOnly. They are read by the LayoutMode
        /// setter and by UpdateView when it picks the layout.
        /// </summary>
        private Boolean showOnOffButtonOnly;
        private Boolean isOnOffButtonCentered;
        private Boolean showRecycleButton;
        #endregion

        public enum LayoutModeType
        {
            Compact,
            Full
        }

        public enum ButtonModeType
        {
            Buy,
            Download,
            Pending,
            Downloading,
            Extracting,
            Update,
            Retry,
            Use,
            Select,
            SelectOn,
            SelectOff
        }

        /// <summary>
        /// The hold time is in milliseconds. The hint dialog divides it by 1000 using integer
        /// division, so 3000 is shown as 3 seconds.
        /// </summary>
        private static Int32 RECYCLE_BUTTON_HOLD_TIME = 3000;
        #region recycle button
        /// <summary>
        /// One timer instance is reused for every press of the recycle button. Only its interval is
        /// set again on each press.
        /// </summary>
        private DispatcherTimer recycleButtonHoldTimer = new DispatcherTimer();
        private Boolean recycleButtonHold;
        /// <summary>
        /// Guards recycleButtonHold, which the press, release, cancel and tick handlers check and
        /// clear. Of release and tick, only the first to run for a given press acts on it.
        /// </summary>
        private Object recycleButtonPressedLock = new Object();
        #endregion

        #region init
        public WardrobeItemButtonsControl()
        {
            // InitializeComponent must run first, because each later call touches named elements
            // from the markup.
            InitializeComponent();
            LocalizeComponent();
            ApplyStyles();

            // Each ButtonMode assignment resets all button visibility. The net result after
            // construction is Buy mode, with only the buy button shown.
            LayoutMode = LayoutModeType.Full;
            ButtonMode = ButtonModeType.Download;
            ButtonMode = ButtonModeType.Buy;
        }

        /// <summary>
        /// Assigned by the owner. The buy, recycle, multi-button and select handlers use it without
        /// a null check, so it must be set before the user can tap.
        /// </summary>
        public UiStateManager StateManager { get; set; }
        #endregion

        #region view

        /// <summary>
        /// In Compact mode the share and recycle buttons are collapsed, because HideControl
        /// collapses elements in that mode. Full mode does not show them again; they stay as
        /// ButtonMode last left them.
        /// </summary>
        public LayoutModeType LayoutMode
        {
            get { return layoutMode; }
            set { 
                layoutMode = value;
                switch (value) {
                    case LayoutModeType.Compact:
                        // A centered layout gives both middle columns equal star widths. Otherwise
                        // the left column shrinks to 1 pixel and the right column takes the rest.
                        // isOnOffButtonCentered must therefore be set before this setter runs,
                        // which is why SetShowOnOffButtonOnly stores it first.
                        if (isOnOffButtonCentered) {
                            middleGridLeftColumn.Width = new GridLength(1, GridUnitType.Star);
                            middleGridRightColumn.Width = new GridLength(1, GridUnitType.Star);
                        }
                        else {
                            middleGridLeftColumn.Width = new GridLength(1, GridUnitType.Pixel);
                            middleGridRightColumn.Width = new GridLength(1, GridUnitType.Star);
                        }

                        HideControl(this.shareButton);
                        HideControl(this.recycleButton);

                        break;
                    case LayoutModeType.Full:
                        middleGridLeftColumn.Width = new GridLength(1, GridUnitType.Star);
                        middleGridRightColumn.Width = new GridLength(1, GridUnitType.Star);

                        break;
                }
            }
        }

        /// <summary>
        /// The setter works as reset-then-reveal. Every group is collapsed or hidden first, so each
        /// case only has to show what its mode needs, and nothing from the previous mode stays on
        /// screen.
        /// </summary>
        public ButtonModeType ButtonMode
        {
            get { return buttonMode; }
            set {
                buttonMode = value;

                this.buyButton.Visibility = Visibility.Collapsed;

                this.multiButton.Visibility = Visibility.Collapsed;

                this.downloadProgressLayout.Visibility = Visibility.Collapsed;
                this.downloadProgressBar.Visibility = Visibility.Collapsed;

                this.selectedButtonOn.Visibility = Visibility.Collapsed;
                this.selectedButtonOff.Visibility = Visibility.Collapsed;

                // HideControl depends on the current LayoutMode. In Full layout these buttons stay
                // Visible but become transparent and ignore input, so they keep their space in the
                // layout.
                this.HideControl(this.recycleButton);
                this.HideControl(this.shareButton);

                switch (value) {
                    case ButtonModeType.Buy:
                        {
                            // Buy mode does not set the label; SetShowPriceOnly writes the buy
                            // button text.
                            this.buyButton.Visibility = Visibility.Visible;

                            break;
                        }
                    // Download, Update and Retry share one layout and differ only in the label.
                    // OnMultiButtonPressed switches on buttonMode to decide what a tap does.
                    case ButtonModeType.Download:
                        {
                            this.ShowRecycleButtonIfAllowed();
                            this.ShowShareButtonIfAllowed();

                            this.multiButton.Visibility = Visibility.Visible;
                            this.multiButton.Text = downloadLocalizedString;

                            break;
                        }
                    case ButtonModeType.Pending:
                        {
                            // Pending shows only the status text, without the progress bar.
                            this.downloadProgressLayout.Visibility = Visibility.Visible;
                            this.downloadStatusTextBlock.Text = pendingLocalizedString;

                            break;
                        }
                    case ButtonModeType.Downloading:
                        {
                            // The bar value is not set here. SetProgressBarProgress sets the mode
                            // first and then writes the progress.
                            this.downloadProgressLayout.Visibility = Visibility.Visible;
                            this.downloadProgressBar.Visibility = Visibility.Visible;

                            this.downloadStatusTextBlock.Text = downloadingLocalizedString;

                            break;
                        }
                    case ButtonModeType.Extracting:
                        {
                            this.downloadProgressLayout.Visibility = Visibility.Visible;
                            this.downloadProgressBar.Visibility = Visibility.Visible;

                            this.downloadStatusTextBlock.Text = extractingLocalizedString;

                            break;
                        }
                    case ButtonModeType.Update:
                        {
                            this.ShowRecycleButtonIfAllowed();
                            this.ShowShareButtonIfAllowed();

                            this.multiButton.Visibility = Visibility.Visible;
                            this.multiButton.Text = updateLocalizedString;
                            break;
                        }
                    case ButtonModeType.Retry:
                        {
                            this.ShowRecycleButtonIfAllowed();
                            this.ShowShareButtonIfAllowed();

                            this.multiButton.Visibility = Visibility.Visible;
                            this.multiButton.Text = retryLocalizedString;
                            break;
                        }
                    case ButtonModeType.Use:
                        {
                            // Use mode shows no recycle or share button; the gift's add-on is
                            // offered only for equipping.
                            this.multiButton.Visibility = Visibility.Visible;
                            this.multiButton.Text = GiftButtonUseLocalizedString;
                            break;
                        }
                    case ButtonModeType.Select:
                        {
                            this.ShowRecycleButtonIfAllowed();
                            this.ShowShareButtonIfAllowed();

                            // Select makes both toggles visible but leaves their hit-testing and
                            // opacity unchanged, so they keep whatever SelectOn or SelectOff last
                            // set.
                            this.selectedButtonOn.Visibility = Visibility.Visible;
                            this.selectedButtonOff.Visibility = Visibility.Visible;
                            break;
                        }
                    case ButtonModeType.SelectOn:
                        {
                            this.ShowRecycleButtonIfAllowed();
                            this.ShowShareButtonIfAllowed();

                            this.selectedButtonOn.Visibility = Visibility.Visible;
                            this.selectedButtonOff.Visibility = Visibility.Visible;

                            // Both toggles are visible at once, but only one is opaque and
                            // tappable. In SelectOn the "on" button is the live one, and tapping
                            // it unequips the add-on.
                            this.selectedButtonOn.IsHitTestVisible = true;
                            this.selectedButtonOff.IsHitTestVisible = false;

                            this.selectedButtonOn.Opacity = 1;
                            this.selectedButtonOff.Opacity = 0;
                            break;
                        }
                    case ButtonModeType.SelectOff:
                        {
                            this.ShowRecycleButtonIfAllowed();
                            this.ShowShareButtonIfAllowed();

                            this.selectedButtonOn.Visibility = Visibility.Visible;
                            this.selectedButtonOff.Visibility = Visibility.Visible;

                            this.selectedButtonOn.IsHitTestVisible = false;
                            this.selectedButtonOff.IsHitTestVisible = true;

                            this.selectedButtonOn.Opacity = 0;
                            this.selectedButtonOff.Opacity = 1;
                            break;
                        }
                }
            }
        }

        public void ShowView()
        {
            this.Visibility = Visibility.Visible;
        }

        public void HideView()
        {
            this.Visibility = Visibility.Collapsed;
        }

        /// <summary>
        /// The item is stored before any check, so the button handlers act on the new item even
        /// when this method returns early. An unopened gift, a gift whose add-on is already
        /// ENABLED, or an item of any other type with no add-on returns without changing the
        /// visibility or enabled state of the buttons.
        /// </summary>
        public void UpdateView(IWardrobeItem wardrobeItem)
        {
            this.wardrobeItem = wardrobeItem;

            if (wardrobeItem is WardrobeCategoryItem) {
                this.HideView();

                return;
            }

            AddOn addOn = null;
            Boolean addOnGift = false;

            if (wardrobeItem is WardrobeAddOnItem) {
                addOn = ((WardrobeAddOnItem)wardrobeItem).AddOn;
            }
            else if (wardrobeItem is AddOnGift) {
                addOn = ((AddOnGift)wardrobeItem).AddOn;
                if (addOn == null) {
                    // This is probably not an error,
                    // User just hasn't opened the gift yet (AddOn is still null!).
                    return;
                }

                addOnGift = true;
                if (addOn.State == AddOnState.ENABLED) {
                    // Gift is already used, don't show buttons.
                    return;
                }
            }
            if (addOn == null) {
                return;
            }

            // showRecycleButton is true only for a non-consumable add-on with a ReturnDiscount
            // above zero. For example, a consumable add-on with a discount of 10 gets no recycle
            // button.
            this.formattedPrice = NumberFormatter.Format(addOn.Price);
            this.showRecycleButton = !addOn.IsConsumable && addOn.ReturnDiscount > 0;

            // Showing the control here reverses the HideView applied when a category item was
            // shown earlier.
            this.ShowView();

            // Everything is disabled first, and each case below re-enables only the buttons it
            // uses. An add-on state with no case here leaves all buttons disabled under the
            // previous ButtonMode.
            this.DisableAll();
            this.LayoutMode = this.showOnOffButtonOnly ? LayoutModeType.Compact : LayoutModeType.Full;

            switch (addOn.State) {
                case AddOnState.NOT_BOUGHT:
                case AddOnState.PURCHASE_ERROR:
                    // Re-applies the stored price-only choice so the buy label uses the
                    // formattedPrice just computed. This must come after the price is formatted.
                    this.SetShowPriceOnly(this.showPriceOnly);
                    this.ShowPriceLine();

                    this.buyButton.IsEnabled = true;

                    break;
                case AddOnState.PENDING_PURCHASE:
                case AddOnState.PENDING_INSTALL:
                    this.ButtonMode = ButtonModeType.Pending;
                    this.downloadStatusTextBlock.Text = pendingLocalizedString;
                    break;
                case AddOnState.BOUGHT_NOT_INSTALLED:
                case AddOnState.INSTALL_ERROR:
                    // A failed install shows the same Download button as an add-on that was bought
                    // but never installed.
                    this.ShowDownloadButton();

                    this.multiButton.IsEnabled = true;
                    this.shareButton.IsEnabled = true;
                    this.recycleButton.IsEnabled = true;

                    break;
                case AddOnState.TO_UPDATE:
                    this.ShowUpdateButton();

                    this.multiButton.IsEnabled = true;
                    this.shareButton.IsEnabled = true;
                    this.recycleButton.IsEnabled = true;

                    break;
                case AddOnState.DOWNLOADING:
                    // InstallProgress is treated as a percentage; SetProgressBarProgress scales it
                    // to 0–1.
                    SetProgressBarProgress(addOn.InstallProgress, false);

                    break;
                case AddOnState.EXTRACTING:
                    SetProgressBarProgress(addOn.InstallProgress, true);

                    break;
                case AddOnState.READY:
                    // A ready gift is offered for use through the multi-button. A ready owned
                    // add-on shows the toggle in its "off" state, and ENABLED below shows it "on".
                    if (addOnGift) {
                        this.ButtonMode = ButtonModeType.Use;

                        this.multiButton.IsEnabled = true;
                    }
                    else {
                        this.ButtonMode = ButtonModeType.SelectOff;

                        this.selectedButtonOn.IsEnabled = true;
                        this.selectedButtonOff.IsEnabled = true;

                        this.shareButton.IsEnabled = true;
                        this.recycleButton.IsEnabled = true;
                    }

                    break;
                case AddOnState.ENABLED:
                    this.ButtonMode = ButtonModeType.SelectOn;

                    this.selectedButtonOn.IsEnabled = true;
                    this.selectedButtonOff.IsEnabled = true;

                    this.shareButton.IsEnabled = true;
                    this.recycleButton.IsEnabled = true;

                    break;
            }
        }

        /// <summary>
        /// Changes only IsEnabled; visibility is left to ButtonMode.
        /// </summary>
        private void DisableAll()
        {
            this.buyButton.IsEnabled = false;
            this.multiButton.IsEnabled = false;
            this.selectedButtonOn.IsEnabled = false;
            this.selectedButtonOff.IsEnabled = false;

            this.recycleButton.IsEnabled = false;
            this.shareButton.IsEnabled = false;
        }

        private void ShowRecycleButtonIfAllowed()
        {
            // The recycle button appears only when the add-on qualifies and child mode is off.
            // Even then, ShowControl keeps it collapsed in Compact layout.
            if (this.showRecycleButton && !TalkingFriendsApplicationSettings.IsChildMode) {
                this.ShowControl(this.recycleButton);
            }
        }

        /// <summary>
        /// Leaves the share button as the ButtonMode setter left it, which is hidden.
        /// </summary>
        private void ShowShareButtonIfAllowed()
        {
        }

        /// <summary>
        /// In Compact layout even a "shown" control stays collapsed, so share and recycle never
        /// appear there. In Full layout the control becomes visible, opaque and tappable.
        /// </summary>
        private void ShowControl(UIElement element)
        {
            if (this.LayoutMode == LayoutModeType.Compact) {
                element.Visibility = Visibility.Collapsed;
            }
            else {
                element.Visibility = Visibility.Visible;
            }

            element.IsHitTestVisible = true;
            element.Opacity = 1;
        }

        /// <summary>
        /// In Full layout a hidden control keeps Visible and only turns transparent and untappable.
        /// This keeps the button row from shifting when modes change.
        /// </summary>
        private void HideControl(UIElement element)
        {
            if (this.LayoutMode == LayoutModeType.Compact) {
                element.Visibility = Visibility.Collapsed;
            }
            else {
                element.Visibility = Visibility.Visible;
            }

            element.IsHitTestVisible = false;
            element.Opacity = 0;
        }

        public void ShowPriceLine()
        {
            this.ButtonMode = ButtonModeType.Buy;
        }

        private void ShowOnOffButtonsLine()
        {
            this.selectedButtonOn.Visibility = Visibility.Visible;
            this.selectedButtonOff.Visibility = Visibility.Visible;
        }

        private void ShowDownloadButton()
        {
            this.ButtonMode = ButtonModeType.Download;
        }

        private void ShowUpdateButton()
        {
            this.ButtonMode = ButtonModeType.Update;
        }

        /// <summary>
        /// The choice is stored so UpdateView can apply it again. For example, with a formatted
        /// price of "150" the label reads "Buy For 150", or just "150" when showPriceOnly is true.
        /// </summary>
        public void SetShowPriceOnly(Boolean showPriceOnly)
        {
            this.showPriceOnly = showPriceOnly;

            if (showPriceOnly) {
                this.buyButton.Text = this.formattedPrice;
            }
            else {
                this.buyButton.Text = this.buyForLocalizedString + " " + this.formattedPrice;
            }
        }

        /// <summary>
        /// The centered flag is stored before LayoutMode is assigned so the Compact branch reads
        /// the new value. UpdateView later derives the layout from showOnOffButtonOnly again.
        /// </summary>
        public void SetShowOnOffButtonOnly(Boolean showOnOffButtonOnly, Boolean isOnOffButtonCentered=false)
        {
            this.showOnOffButtonOnly = showOnOffButtonOnly;
            this.isOnOffButtonCentered = isOnOffButtonCentered;

            if (showOnOffButtonOnly) {
                this.LayoutMode = LayoutModeType.Compact;
            }
            else {
                this.LayoutMode = LayoutModeType.Full;
            }
        }

        private void SetButtonOn(Boolean buttonOn)
        {
            if (buttonOn) {
                this.ButtonMode = ButtonModeType.SelectOn;
            }
            else {
                this.ButtonMode = ButtonModeType.SelectOff;
            }
        }

        /// <summary>
        /// The mode is switched before the progress is set. Dividing by 100.0 avoids integer
        /// division, so a progress of 45 becomes 0.45 rather than 0.
        /// </summary>
        private void SetProgressBarProgress(Int32 progress, Boolean extracting)
        {
            this.ButtonMode = extracting ? ButtonModeType.Extracting : ButtonModeType.Downloading;

            this.downloadProgressBar.Progress = progress / 100.0;
        }

        private void ResetProgressBar()
        {
        }

        private void ProgresBarDone()
        {
        }
        #endregion

        #region localization

        /// <summary>
        /// Only these three elements receive the language's flow direction. The "Buy For" text is
        /// trimmed because SetShowPriceOnly inserts its own single space before the price.
        /// </summary>
        private void LocalizeComponent()
        {
            FlowDirection flowDirection = LocalizationManager.FlowDirection;

            this.buyButton.FlowDirection = flowDirection;
            this.multiButton.FlowDirection = flowDirection;
            this.downloadStatusTextBlock.FlowDirection = flowDirection;

            this.buyForLocalizedString = LocalizationManager.WardrobeButtonsLineBuyFor.Trim();
        }

        private void ApplyStyles()
        {
            // The progress bar is built from a masked overlay image and a progress image taken
            // from the theme.
            UITheme.AssignOverlay(this.downloadProgressBar, UITheme.DefaultMaskedProgressBarOverlayUri);
            UITheme.AssignProgress(this.downloadProgressBar, UITheme.DefaultMaskedProgressBarProgressUri);

            this.buyButton.Stroke = new SolidColorBrush(UITheme.WardrobeButtonStroke);
            this.multiButton.Stroke = new SolidColorBrush(UITheme.WardrobeButtonStroke);
        }

        #endregion

        #region buttons

        /// <summary>
        /// Two guards apply: the whole control may be off through Deactivate, and the button may be
        /// off through DisableAll. The button stays disabled while FireAction runs and is
        /// re-enabled right after it returns. Marking the tap handled keeps it from reaching parent
        /// elements.
        /// </summary>
        private void OnBuyButtonPressed(object sender, TappedRoutedEventArgs e)
        {
            if (!IsEnabled) {
                return;
            }
            if (!this.buyButton.IsEnabled) {
                return;
            }
            this.buyButton.IsEnabled = false;
            e.Handled = true;
            this.StateManager.FireAction(WardrobeAction.BUY_ADDON, this.wardrobeItem);
            this.buyButton.IsEnabled = true;
        }

        /// <summary>
        /// A pointer press only arms the hold. The flag check inside the lock stops a second press
        /// from restarting the timer while one hold is already in progress.
        /// </summary>
        private void OnRecycleButtonPressed(object sender, Windows.UI.Xaml.Input.PointerRoutedEventArgs e)
        {
            if (!IsEnabled) {
                return;
            }
            if (!this.recycleButton.IsEnabled) {
                return;
            }
            lock (this.recycleButtonPressedLock) {
                if (this.recycleButtonHold) {
                    return;
                }
                this.recycleButtonHold = true;
            }
            this.recycleButtonHoldTimer.Interval = TimeSpan.FromMilliseconds(RECYCLE_BUTTON_HOLD_TIME);
            this.recycleButtonHoldTimer.Tick += this.RecycleButtonHoldTimer_Tick;
            this.recycleButtonHoldTimer.Start();
        }

        /// <summary>
        /// Canceling, losing capture or leaving the button ends the hold without any dialog. The
        /// cleared flag makes the later release and tick handlers do nothing.
        /// </summary>
        private void OnRecycleButtonPointerCanceledLostExited(object sender, PointerRoutedEventArgs e)
        {
            this.recycleButtonHoldTimer.Stop();
            lock (this.recycleButtonPressedLock) {
                this.recycleButtonHold = false;
            }
        }

        /// <summary>
        /// If the flag is still set, the pointer was released before the timer fired. The user then
        /// gets a hint to hold for the full time, for example "3" seconds. Back navigation is
        /// blocked while the dialog is open.
        /// </summary>
        private async void OnRecycleButtonReleased(object sender, Windows.UI.Xaml.Input.PointerRoutedEventArgs e)
        {
            this.recycleButtonHoldTimer.Stop();
            lock (this.recycleButtonPressedLock) {
                if (!this.recycleButtonHold) {
                    return;
                }
                this.recycleButtonHold = false;
            }
            this.StateManager.PreventBackAction = true;
            String message = String.Format(LocalizationManager.WardrobeButtonsLineHoldRecycleButton, NumberFormatter.Format(RECYCLE_BUTTON_HOLD_TIME / 1000));
            await SystemDialog.ShowAsync(null, message, LocalizationManager.Ok);
            this.StateManager.PreventBackAction = false;
        }

        /// <summary>
        /// Fires once the button has been held for the full interval. Clearing the flag stops the
        /// later release from also showing the hint. Only regular add-on items can be recycled
        /// here, so gifts never reach the sell dialog.
        /// </summary>
        private async void RecycleButtonHoldTimer_Tick(object sender, Object e)
        {
            this.recycleButtonHoldTimer.Stop();
            lock (this.recycleButtonPressedLock) {
                if (!this.recycleButtonHold) {
                    return;
                }
                this.recycleButtonHold = false;
            }

            if (this.wardrobeItem is WardrobeAddOnItem) {
                WardrobeAddOnItem wardrobeAddOnItem = (WardrobeAddOnItem)this.wardrobeItem;
                AddOn addOn = wardrobeAddOnItem.AddOn;
                this.StateManager.PreventBackAction = true;
                // The message shows the add-on description and the return price from
                // CalculateReturnPrice.
                String message = String.Format(LocalizationManager.WardrobeButtonsLineHoldRecycleButtonSell, addOn.Description, NumberFormatter.Format(addOn.CalculateReturnPrice()));
                Int32 result = await SystemDialog.ShowAsync(null, message, LocalizationManager.Ok, LocalizationManager.Cancel);
                this.StateManager.PreventBackAction = false;
                // Button index 0 is Ok and fires the recycle action. Index 1 is Cancel and does
                // nothing.
                switch (result) {
                    case 0:
                        // Ok button
                        this.StateManager.FireAction(WardrobeAction.RECYCLE_ADDON, this.wardrobeItem);
                        break;
                    case 1:
                        // Cancel button
                        break;
                }
            }
        }

        /// <summary>
        /// The button is disabled before the dispatch, and each branch decides whether to re-enable
        /// it. Update and Retry re-enable it at once, while Use, a started Download, and any other
        /// mode leave it disabled until UpdateView runs again. buttonMode is read from the field
        /// set by the last ButtonMode assignment.
        /// </summary>
        private async void OnMultiButtonPressed(object sender, TappedRoutedEventArgs e)
        {
            if (!IsEnabled) {
                return;
            }

            if (!this.multiButton.IsEnabled) {
                return;
            }

            this.multiButton.IsEnabled = false;
            e.Handled = true;

            switch (this.buttonMode) {
                case ButtonModeType.Update:
                    this.OnUpdateButtonPressed(sender, e);
                    break;

                case ButtonModeType.Retry:
                    this.OnRetryButtonPressed(sender, e);
                    break;

                case ButtonModeType.Use:
                    this.OnUseButtonPressed(sender, e);
                    break;

                case ButtonModeType.Download:
                    await this.OnDownloadButtonPressed(sender, e);
                    break;

                default:
                    break;
            }


        }

        /// <summary>
        /// Without a connection, a dialog is shown with back navigation blocked. The button is then
        /// re-enabled and no install action is fired.
        /// </summary>
        private async Task OnDownloadButtonPressed(object sender, TappedRoutedEventArgs e)
        {
            if (!CommonUtils.IsInternetConnectionAvailable()) {
                this.StateManager.PreventBackAction = true;
                await CommonUtils.ShowNoInternetDialogAsync();
                this.StateManager.PreventBackAction = false;
                this.multiButton.IsEnabled = true;

                return;
            }

            this.StateManager.FireAction(WardrobeAction.INSTALL_ADDON, this.wardrobeItem);
        }

        private void OnUpdateButtonPressed(object sender, TappedRoutedEventArgs e)
        {
            this.StateManager.FireAction(WardrobeAction.UPDATE_ADDON, this.wardrobeItem);
            this.multiButton.IsEnabled = true;
        }

        /// <summary>
        /// Only re-enables the button; no wardrobe action is fired.
        /// </summary>
        private void OnRetryButtonPressed(object sender, TappedRoutedEventArgs e)
        {
            this.multiButton.IsEnabled = true;
        }

        private void OnUseButtonPressed(object sender, TappedRoutedEventArgs e)
        {
            this.StateManager.FireAction(WardrobeAction.EQUIP_ADDON, this.wardrobeItem);
        }

        /// <summary>
        /// The "on" button stands for an equipped add-on, so tapping it fires UNEQUIP. Both toggles
        /// stay disabled until UpdateView re-enables them for the new state.
        /// </summary>
        private void OnSelectOnButtonPressed(object sender, PressedEventArgs e)
        {
            if (!IsEnabled) {
                return;
            }

            if (!this.selectedButtonOn.IsEnabled) {
                return;
            }

            e.Handled = true;

            this.selectedButtonOn.IsEnabled = false;
            this.selectedButtonOff.IsEnabled = false;

            this.StateManager.FireAction(WardrobeAction.UNEQUIP_ADDON, this.wardrobeItem);
        }

        /// <summary>
        /// This is the reverse of the "on" handler: the "off" button fires EQUIP, and both toggles
        /// stay disabled until UpdateView runs again.
        /// </summary>
        private void OnSelectOffButtonPressed(object sender, PressedEventArgs e)
        {
            if (!IsEnabled) {
                return;
            }

            if (!this.selectedButtonOff.IsEnabled) {
                return;
            }

            e.Handled = true;

            this.selectedButtonOff.IsEnabled = false;
            this.selectedButtonOn.IsEnabled = false;

            this.StateManager.FireAction(WardrobeAction.EQUIP_ADDON, this.wardrobeItem);
        }

        /// <summary>
        /// Disables the share button and fires no action; only a later UpdateView enables it again.
        /// </summary>
        private void OnShareButtonPressed(object sender, object e)
        {
            if (!IsEnabled) {
                return;
            }
            if (!this.shareButton.IsEnabled) {
                return;
            }
            this.shareButton.IsEnabled = false;
            return;
        }

        /// <summary>
        /// Activate and Deactivate set the control's own IsEnabled, which every button handler
        /// checks first.
        /// </summary>
        public void Activate()
        {
            this.IsEnabled = true;
        }

        public void Deactivate()
        {
            this.IsEnabled = false;
        }
        #endregion

    }
}
