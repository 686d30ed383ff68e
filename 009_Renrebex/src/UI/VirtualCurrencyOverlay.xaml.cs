/*
 * Displays a currency counter whose number is kept in step with balance update events and
 * shortened for display. The constructor builds the XAML tree, sets the starting text and
 * registers this overlay as the single balance listener. It can also switch to coin styles chosen
 * by screen orientation. FormatNumberString turns a numeric string into plain, thousands or
 * millions form using a configured exponent, and the button control reuses it. Hidden and
 * Visibility share state the same way as in the button control.
 */
using System;
using System.Collections.Generic;

using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;

using Renrebex.TalkingFriends.Events;
using Renrebex.TalkingFriends.VirtualCurrency;
using Renrebex.Utils;

namespace Renrebex.UI
{
    /// <summary>
    /// Displays the currency overlay consisting of the currency/coin icons and its number of currencies.
    /// </summary>
    public sealed partial class VirtualCurrencyOverlay : UserControl, IEventListener
    {
        private bool _hidden;
        private Visibility _visibility;

        /// <summary>
        /// Static across instances, so registering a new overlay drops every earlier one from the
        /// event bus.
        /// </summary>
        private static List<VirtualCurrencyOverlay> listeners = new List<VirtualCurrencyOverlay>();

        public VirtualCurrencyOverlay(String numberText, bool useCoin=false)
        {
            // Must run first, since NumberText and UpdateStyles reach named elements created here.
            InitializeComponent();

            NumberText = numberText;
            RegisterAsListener();
            if (useCoin) {
                UpdateStyles();
            }
        }

        /// <summary>
        /// Picks between landscape and portrait coin styles from this control's resources. The
        /// early return keeps the portrait styles from overwriting the landscape ones.
        /// </summary>
        public void UpdateStyles()
        {
            if (CommonUtils.IsApplicationLandscape)
            {
                CurrencyCounter.Style = (Style)this.Resources["VCOverlayCounterCoinLandscape"];
                NumberNinePatchButton.Style = (Style)this.Resources["VCOverlayNinePatchCoinLandscape"];
                return;
            }
            CurrencyCounter.Style = (Style)this.Resources["VCOverlayCounterCoin"];
            NumberNinePatchButton.Style = (Style)this.Resources["VCOverlayNinePatchCoin"];
        }

        public static readonly DependencyProperty NumberLabelUriProperty =
            DependencyProperty.Register("NumberLabelUri", typeof(Uri), typeof(VirtualCurrencyOverlay),
                new PropertyMetadata(null));
        public Uri NumberLabelUri
        {
            get { return (Uri)GetValue(NumberLabelUriProperty); }
            // Only assignments through this setter also copy the Uri to the nine-patch button.
            set
            {
                NumberNinePatchButton.Source = value;
                SetValue(NumberLabelUriProperty, value);
            }
        }

        public bool HideCounter
        {
            get { return CurrencyCounter.Visibility == Visibility.Collapsed; }
            set { CurrencyCounter.Visibility = value ? Visibility.Collapsed : Visibility.Visible; }
        }

        public String NumberText
        {
            get { return NumberNinePatchButton.Text; }
            set { NumberNinePatchButton.Text = FormatNumberString(value); }
        }

        public static string FormatNumberString(String strValue)
        {
            // Null or empty input yields an empty string instead of reaching int.Parse.
            if ((strValue == null) || (strValue.Length == 0))
            {
                return "";
            }
            // Throws on text that is not an integer or lies outside the int range.
            int number = int.Parse(strValue);
            string s_number = "";
            // With exponent E, values from 1000·10^E show in millions and values from 10^E show in
            // thousands. For example, with E of 4, 9999 shows as 9999, 12345 as 12.3k and 10000000
            // as 10.0M. The divisors stay 1000 and 1000000 whatever E is, so with E of 4 a value
            // of 5000000 shows as 5000.0k.
            if (number >= 1000 * Math.Pow(10, Renrebex.Core.AppConfiguration.VirtualCurrencyThousandsExponent))
            {
                float f_number = number / 1000000f;
                // F1 keeps one decimal place and uses the current culture's decimal separator.
                s_number = String.Format("{0:F1}", f_number) + "M";
            }
            else if (number >= Math.Pow(10, Renrebex.Core.AppConfiguration.VirtualCurrencyThousandsExponent))
            {
                float f_number = number / 1000f;
                s_number = String.Format("{0:F1}", f_number) + "k";
            }
            else
            {
                s_number = number.ToString();
            }
            return s_number;
        }

        public bool Hidden
        {
            get { return _hidden; }
            set
            {
                _hidden = value;
                base.Visibility = _hidden ? Visibility.Collapsed : _visibility;
            }
        }

        /// <summary>
        /// Stores the requested value and applies it only while Hidden is false.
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

        #region IEventListener implementation

        public void OnEvent(int eventId, object eventData)
        {
            switch (eventId)
            {
                case VirtualCurrencyEvents.BalanceUpdated:
                    VcaBalanceChangeEvent balanceChange = eventData as VcaBalanceChangeEvent;
                    if (balanceChange != null)
                    {
                        // Marshalled to the main thread because NumberText writes to a UI element.
                        CommonUtils.RunOnMainThreadAsync(() => NumberText = balanceChange.Balance.ToString());
                    }
                    break;
            }
        }

        #endregion

        private void RegisterAsListener()
        {
            foreach (VirtualCurrencyOverlay listener in listeners)
            {
                EventBus.Instance.RemoveListener(VirtualCurrencyEvents.BalanceUpdated, listener);
            }
            listeners.Clear();
            listeners.Add(this);
            EventBus.Instance.AddListener(VirtualCurrencyEvents.BalanceUpdated, this);
        }
    }
}
