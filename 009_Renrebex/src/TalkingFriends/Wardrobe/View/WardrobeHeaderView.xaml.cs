/*
 * Header bar for the wardrobe screens that shows the localized gold-coin balance, a close button
 * and a get-more button. Init must supply the state manager before any press, since both handlers
 * fire actions through it: close fires BACK and get-more fires OPEN_BUY_GC. Deactivate disables
 * the control, after which both handlers return without acting.
 */
using Renrebex.TalkingFriends.Localization;
using Renrebex.UI;
using Renrebex.UI.State;
using Renrebex.UI.Themes;
using Renrebex.Utils;
using System;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Renrebex.UI.Animations;

namespace Renrebex.TalkingFriends.Wardrobe.View
{
    public sealed partial class WardrobeHeaderView : UserControl
    {
        private UiStateManager stateManager;
        private WardrobeAction closeAction;

        private string youHaveText;

        public WardrobeHeaderView()
        {
            this.InitializeComponent();
            ApplyStyles();
            LocalizeComponent();
            // AdjustCloseButton runs once from ApplyStyles and again on each size change until a
            // button press detaches this handler.
            this.SizeChanged += OnSizeChanged;
        }

        internal void OnSizeChanged(object sender, object e)
        {
            AdjustCloseButton();
        }

        internal void SetCurrentGoldCoinsBalance(int newBalance)
        {
            String newBalanceFormat = NumberFormatter.Format(newBalance);

            this.currentGoldCoinsBalance.FlowDirection = LocalizationManager.FlowDirection;
            // youHaveText was trimmed in LocalizeComponent, so exactly one space joins it to the
            // formatted balance.
            this.currentGoldCoinsBalance.Text = (youHaveText + " " + newBalanceFormat);
        }

        internal void ShowCurrentGoldCoinsBalance(bool showButtonGetMore)
        {
            
        }

        internal void Init(UiStateManager stateManger)
        {
            this.stateManager = stateManger;
            this.closeAction = WardrobeAction.BACK;
        }

        internal void Activate()
        {
            this.IsEnabled = true;
        }

        internal void Deactivate()
        {
            this.IsEnabled = false;
        }

        private void OnCloseButtonPressed(object sender, PressedEventArgs e)
        {
            if (!this.IsEnabled)
            {
                return;
            }
            // The size handler is detached before the action fires, so AdjustCloseButton no longer
            // runs when this instance is resized.
            this.SizeChanged -= OnSizeChanged;
            stateManager.FireAction(closeAction);
        }

        private void OnGetMoreButtonPressed(object sender, PressedEventArgs e)
        {
            if (!this.IsEnabled)
            {
                return;
            }
            this.SizeChanged -= OnSizeChanged;
            stateManager.FireAction(WardrobeAction.OPEN_BUY_GC);
        }

        private void ApplyStyles()
        {
            UITheme.AssignSource(CloseButton, UITheme.DefaultCloseButtonUri);
            UITheme.AssignImageSource(headerBackground, UITheme.CurrencyHeaderBackgroundImageUri);

            AdjustCloseButton();
        }

        private void AdjustCloseButton()
        {
        }

        private void LocalizeComponent()
        {
            this.currentGoldCoinsBalanceLayout.FlowDirection = LocalizationManager.FlowDirection;

            youHaveText = LocalizationManager.WardrobeBuyGcYouHave.Trim();

            // Turns each literal backslash-n in the localized text into a real line break, so the
            // button label can span two lines.
            this.getMoreButton.Text = LocalizationManager.WardrobeHeaderButtonGetMore.Replace("\\n", "\n");
        }
    }
}
