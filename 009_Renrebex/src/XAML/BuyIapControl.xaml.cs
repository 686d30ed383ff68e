/*
 * Runs the gold coin store as a popup. ShowIapScreen builds the control, lets the factory's view
 * logic fill and update it, and shows it until Finished. It clears the static currentScreen
 * afterwards, which CloseIapScreen uses to close it from elsewhere.
 * ShowIapScreenWithChildModeCheck puts the child lock in front of that path.
 */
using System;
using System.Threading.Tasks;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Renrebex.TalkingFriends;
using Renrebex.TalkingFriends.Iap;
using Renrebex.TalkingFriends.Localization;
using Renrebex.TalkingFriends.VirtualCurrency;
using Renrebex.UI;
using Renrebex.UI.Animations;
using Renrebex.UI.Themes;
using Renrebex.Utils;

namespace Renrebex.XAML
{
    /// <summary>
    /// The coin store popup. Its buy view logic, made by the gold coins factory, fills ButtonPanel
    /// with one BuyIapButton per pack and keeps the balance and headers current while it is shown.
    /// </summary>
    public sealed partial class BuyIapControl : UserControl, ISimplePopup
    {
        /// <summary>
        /// The store screen currently shown, closed by CloseIapScreen.
        /// </summary>
        private static BuyIapControl currentScreen;

        /// <summary>
        /// Raised only by Close, which runs from the close button, from the logic's CloseView event
        /// and from CloseIapScreen.
        /// </summary>
        public event EventHandler Finished;

        public string CallerId { get; set; }

        public bool ShowOnlyPaidItems { get; set; }

        public bool ShowNoAdsHeader
        {
            get { return NoAdsHeaderText.Visibility == Visibility.Visible; }
            set { NoAdsHeaderText.Visibility = value ? Visibility.Visible : Visibility.Collapsed; }
        }

        public bool ShowNoItemsMessage
        {
            get { return NoItemsText.Visibility == Visibility.Visible; }
            set { NoItemsText.Visibility = value ? Visibility.Visible : Visibility.Collapsed; }
        }

        public StackPanel ButtonPanel
        {
            get { return ButtonStackPanel; }
        }

        public BuyIapControl()
        {
            InitializeComponent();

            NoAdsHeaderText.Text = LocalizationManager.NoAds;
            NoItemsText.Text = LocalizationManager.OffersNoOffersAvailable;
            ShowNoAdsHeader = false;
            ShowNoItemsMessage = false;
            // The currency icon is shared with the pack buttons so the header and the buttons show
            // the same image.
            CurrencyIcon.Source = BuyIapButton.DefaultCurrencyIconSource;

            UITheme.AssignSource(BackgroundImage, UITheme.DefaultModalViewBackgroundUri);
            UITheme.AssignSource(CloseButton, UITheme.DefaultCloseButtonUri);
            UITheme.AssignForegroundColor(BalanceText, UITheme.DefaultTitleTextColor);
            UITheme.AssignForegroundColor(NoAdsHeaderText, UITheme.DefaultTextColor);
            UITheme.AssignForegroundColor(NoItemsText, UITheme.DefaultTextColor);
            this.FlowDirection = LocalizationManager.FlowDirection;

            CloseButton.Pressed += (sender, e) => Close();
        }

        public void UpdateBalance(int balance)
        {
            // The balance is passed through NumberFormatter and appended after the localized label
            // and a space.
            BalanceText.Text = LocalizationManager.WardrobeBuyGcYouHave + " " + NumberFormatter.Format(balance);
        }

        private void Close()
        {
            if (Finished != null)
            {
                Finished(this, null);
            }
        }

        /// <summary>
        /// Shows the coin store and returns when it is closed.
        /// </summary>
        public static async Task ShowIapScreen()
        {
            var control = new BuyIapControl();
            // The logic is given the control itself and fills ButtonPanel and the headers through
            // its public members.
            IBuyIapLogicFactory factory = new GoldCoinsBuyLogicFactory(IapPackManager.Instance, GoldCoinsManager.Instance, GoldCoinsPurchaseHelper.Instance);
            IBuyIapViewLogic logic = factory.CreateBuyIapViewLogicInstance(control);
            EventHandler closeView = (sender, e) => control.Close();
            // Subscribed before Init so that a close requested during Init already reaches the
            // control.
            logic.CloseView += closeView;
            logic.Init();

            // Set before OnShow so CloseIapScreen works as soon as the logic starts.
            currentScreen = control;
            logic.OnShow();
            await control.ShowAsPopupAsync(0, true);
            logic.OnHide();
            // Unsubscribing drops the handler that captured the control, so the logic no longer
            // holds on to it.
            logic.CloseView -= closeView;
            // Cleared only if no later ShowIapScreen call has replaced it in the meantime.
            if (currentScreen == control)
            {
                currentScreen = null;
            }
        }

        /// <summary>
        /// In child mode the child lock must be passed first; otherwise the store is not shown.
        /// </summary>
        public static async Task ShowIapScreenWithChildModeCheck()
        {
            if (TalkingFriendsApplicationSettings.IsChildMode)
            {
                var childLockControl = new ChildLockControl();
                await childLockControl.ShowAsPopupAsync(0, true);
                // Any result other than Success, including closing the lock, leaves the store
                // unshown.
                if (childLockControl.Result != ChildLockResult.Success)
                {
                    return;
                }
            }
            await ShowIapScreen();
        }

        public static void CloseIapScreen()
        {
            // Read once into a local so that a change to the field between the null test and the
            // call cannot affect it.
            BuyIapControl screen = currentScreen;
            if (screen != null)
            {
                screen.Close();
            }
        }

        public async Task<bool> ShowAsync()
        {
            AnimationHelper.AnimatePopupIn(PopupBackground, PopupMain);
            return true;
        }

        public async Task<bool> HideAsync()
        {
            // Returns only after the out animation has finished.
            await AnimationHelper.AnimatePopupOut(PopupBackground, PopupMain);
            return true;
        }
    }
}
