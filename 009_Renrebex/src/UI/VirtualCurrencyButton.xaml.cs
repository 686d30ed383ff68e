/*
 * Clickable currency button that shows a formatted balance and opens the in-app purchase screen
 * when released. A pointer release on its root is marked handled and passed through ButtonPressed
 * to OpenIapScreen, which schedules the purchase screen on the main thread. Balance updates arrive
 * through OnEvent from the event bus and are formatted by
 * VirtualCurrencyOverlay.FormatNumberString. Hidden and the replaced Visibility property share two
 * fields, so hiding the control collapses it for a while without losing the visibility last
 * requested.
 */
using System;
using System.Collections.Generic;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Controls.Primitives;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Markup;
using Windows.UI.Xaml.Media;
using Renrebex.TalkingFriends.Events;
using Renrebex.TalkingFriends.VirtualCurrency;
using Renrebex.Utils;
using Renrebex.XAML;

namespace Renrebex.UI
{
    public sealed partial class VirtualCurrencyButton : UserControl, IEventListener
    {
        private bool _hidden;
        /// <summary>
        /// Visibility last requested through the Visibility property. It defaults to Visible, which
        /// Hidden restores when cleared.
        /// </summary>
        private Visibility _visibility;
        private bool pressed = false;

        /// <summary>
        /// Shared by all instances. It holds at most the one button currently registered with the
        /// event bus.
        /// </summary>
        private static List<VirtualCurrencyButton> listeners = new List<VirtualCurrencyButton>();

        //Text
        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }
        /// <summary>
        /// Registered with no metadata, so the default value is null.
        /// </summary>
        public static readonly DependencyProperty TextProperty =
            DependencyProperty.Register("Text",
                typeof(string),
                typeof(VirtualCurrencyButton),
                null);

        //ImageSource
        public ImageSource Source
        {
            get { return (ImageSource)GetValue(SourceProperty); }
            set { SetValue(SourceProperty, value); }
        }
        public static readonly DependencyProperty SourceProperty =
            DependencyProperty.Register("Source",
                typeof(ImageSource),
                typeof(VirtualCurrencyButton),
                null);

        public bool HideCounter
        {
            get { return CurrencyCounter.Visibility == Visibility.Collapsed; }
            set { CurrencyCounter.Visibility = value ? Visibility.Collapsed : Visibility.Visible; }
        }

        public String NumberText
        {
            get { return NumberTextBlock.Text; }
            // The getter returns the formatted text, such as 12.3k, not the raw number written
            // here.
            set { NumberTextBlock.Text = VirtualCurrencyOverlay.FormatNumberString(value); }
        }
        public bool Hidden
        {
            get { return _hidden; }
            set
            {
                _hidden = value;
                // Unhiding restores the stored requested visibility rather than always Visible.
                base.Visibility = _hidden ? Visibility.Collapsed : _visibility;
            }
        }
        /// <summary>
        /// Hides the inherited property, so only callers using a VirtualCurrencyButton reference go
        /// through this setter. Through a base-class reference, Hidden is not applied.
        /// </summary>
        new public Visibility Visibility
        {
            get { return base.Visibility; }
            set
            {
                _visibility = value;
                base.Visibility = _hidden ? Visibility.Collapsed : _visibility;
            }
        }
        async private void OpenIapScreen()
        {
            // While pressed is set, a second open request returns at once.
            if (pressed)
            {
                return;
            }
            
            pressed = true;
            CommonUtils.RunOnMainThreadAsync(async () =>
                {
                    await XAML.BuyIapControl.ShowIapScreenWithChildModeCheck();
                });
            pressed = false;
        }

        public void OnEvent(int eventId, object eventData)
        {
            switch (eventId)
            {
                case VirtualCurrencyEvents.BalanceUpdated:
                    VcaBalanceChangeEvent balanceChange = eventData as VcaBalanceChangeEvent;
                    if (balanceChange != null)
                    {
                        // Posted to the main thread because the setter writes to a TextBlock.
                        CommonUtils.RunOnMainThreadAsync(() => NumberText = balanceChange.Balance.ToString());
                    }
                    break;
            }
        }

        private void ButtonPressed()
        {
            OpenIapScreen();
        }

        private void RegisterAsListener()
        {
            // Unregisters every earlier button first, so only the newest one receives balance
            // updates.
            foreach (VirtualCurrencyButton listener in listeners)
            {
                EventBus.Instance.RemoveListener(VirtualCurrencyEvents.BalanceUpdated, listener);
            }
            listeners.Clear();
            listeners.Add(this);
            EventBus.Instance.AddListener(VirtualCurrencyEvents.BalanceUpdated, this);
        }

        private void LayoutRoot_PointerReleased(object sender, PointerRoutedEventArgs e)
        {
            // Marking the event handled keeps it from bubbling up to parent elements.
            e.Handled = true;
            ButtonPressed();
        }
    }

}
