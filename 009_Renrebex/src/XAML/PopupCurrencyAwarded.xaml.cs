/*
 * Shows a modal popup that announces either a currency reward or an unlock, and dismisses it after
 * a delay or when the background is tapped. Both public entry points call one private Show. It
 * builds a new control, applies theme sizes, fonts and images, picks which layout is visible,
 * pauses touch processing, shows the control modally and fades it in. A background task waits for
 * the fade plus the display time and then calls Hide on the main thread. TapBackgroundGrid also
 * calls Hide, and the closed flag lets only the first call fade the popup out, remove it and
 * resume touch. Show returns true at once, without waiting for the popup to close.
 */
using Renrebex.Core;
using Renrebex.Navigation;
using Renrebex.UI.Animations;
using Renrebex.UI.Themes;
using Renrebex.Utils;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Input;
using Renrebex.TalkingFriends.Localization;
using System.Threading.Tasks;

namespace Renrebex.XAML
{
    public sealed partial class PopupCurrencyAwarded : UserControl
    {
        /// <summary>
        /// Set once by the first Hide call; later timer or tap calls see it and do nothing.
        /// </summary>
        private bool closed = false;

        public PopupCurrencyAwarded()
        {
            this.InitializeComponent();
        }

        public static async Task<bool> ShowUnlockPopup(int durationInMiliseconds = 7000)
        {
            // Passes amount 0 and isUnlock true, so the unlock layout replaces the amount text.
            return await Show(0, false, true, durationInMiliseconds);
        }

        public static async Task<bool> Show(int amount = 1, bool isFree = false, int durationInMiliseconds = 7000)
        {
            return await Show(amount, isFree, false, durationInMiliseconds);
        }

        private static async Task<bool> Show(int amount = 1, bool isFree = false, bool isUnlock = false, int durationInMiliseconds = 7000)
        {
            PopupCurrencyAwarded currency = new PopupCurrencyAwarded();

            // Title, amount text and the whole control take the current localization direction, so
            // right-to-left languages lay out consistently.
            currency.Title.FlowDirection = currency.RewardAmount.FlowDirection = currency.FlowDirection = LocalizationManager.FlowDirection;

            UITheme.AssignWidth(currency.PopupGrid, UITheme.CurrencyAwardWidth);
            UITheme.AssignHeight(currency.PopupGrid, UITheme.CurrencyAwardHeight);
            UITheme.AssignSource(currency.BackgroundImage, UITheme.CurrencyAwardBackgroundUri);

            UITheme.AssignForegroundColor(currency.Title, UITheme.CurrencyRewardFontColor);
            UITheme.AssignFont(currency.Title, UITheme.PopupTitleFont);

            UITheme.AssignFont(currency.RewardAmount, UITheme.PopupFont);
            UITheme.AssignForegroundColor(currency.RewardAmount, UITheme.CurrencyRewardFontColor);
            UITheme.AssignFont(currency.RewardAmount, UITheme.PopupTitleFont);

            UITheme.AssignSource(currency.CurrencyIcon, UITheme.CurrencyRewardIconImageUri);

            UITheme.AssignSource(currency.UnlockIcon, CommonUtils.CreatePlatformUri("/Images/consumables/unlock.png", "TalkingFriends"));

            // Exactly one of the two layouts is visible: the unlock icon or the currency icon with
            // its amount.
            if (isUnlock)
            {
                currency.CurrencyLayout.Visibility = Visibility.Collapsed;
                currency.UnlockLayout.Visibility = Visibility.Visible;
            }
            else
            {
                currency.UnlockLayout.Visibility = Visibility.Collapsed;
                currency.CurrencyLayout.Visibility = Visibility.Visible;
            }

            // Free rewards get a taller background (220 against 200) to make room for the visible
            // title.
            if (isFree)
            {
                currency.BackgroundImage.Height = 220;
                currency.Title.Visibility = Visibility.Visible;
            }
            else
            {
                currency.Title.Visibility = Visibility.Collapsed;
                currency.BackgroundImage.Height = 200;
            }

            // Set in every case, even when the title is collapsed.
            currency.Title.Text = LocalizationManager.NotificationFree;

            // Zero and positive amounts get a leading "+", so an amount of 5 shows "+" followed by
            // the formatted 5. Negative amounts get no added prefix.
            currency.RewardAmount.Text = (amount >= 0 ? "+" : "") + NumberFormatter.Format(amount);

            // The same key string is passed to StartTouchProcessing in Hide, which pairs the two
            // calls.
            AppManager.StopTouchProcessing("PopupCurrencyAwardedOnScreen");
            NavigationManager.ShowAsModal(currency);

            AnimationHelper.CreateOpacityAnimation(currency, 0.0f, 1.0f, 300, EasingFunction.SineEaseIn);

            new System.Threading.Tasks.Task(async () =>
            {
                // The extra 300 ms covers the fade-in, so the popup stays fully visible for the
                // requested duration.
                await System.Threading.Tasks.Task.Delay(300 + durationInMiliseconds);
                // The delay runs off the UI thread, so Hide is sent back to the main thread before
                // it touches the control.
                CommonUtils.RunOnMainThreadAsync(() => currency.Hide());
            }).Start();

            // Returns before the popup closes, so callers do not wait for it to be dismissed.
            return true;
        }

        private void TapBackgroundGrid(object sender, object args)
        {
            Hide();
        }

        private void Hide()
        {
            // Unlocked fast-path check. The check is repeated inside the lock so only one caller
            // sets closed.
            if (closed == false)
            {
                bool success = false;

                //Close only once
                lock (this)
                {
                    if (closed == false)
                    {
                        closed = true;
                        success = true;
                    }
                }

                if (success)
                {
                    AnimationHelper.CreateOpacityAnimation(this, 1.0f, 0.0f, 300, EasingFunction.SineEaseIn);
                    NavigationManager.HideModalUserControl(this);
                    AppManager.StartTouchProcessing("PopupCurrencyAwardedOnScreen");
                }
            }
        }
    }
}
