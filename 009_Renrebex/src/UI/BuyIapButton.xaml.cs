/*
 * Builds an in-app purchase button whose properties write straight through to named child
 * elements: main text, optional additional text, banner, icon and currency icon. The constructor
 * applies the theme's alignment and the static defaults, copies the localization flow direction
 * and subscribes to Tapped. It then passes the control to the logic's Init so the logic can
 * overwrite those defaults. A tap awaits the logic's Clicked through ButtonPressed.
 */
using System;
using System.Threading.Tasks;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Renrebex.UI.Themes;
using Renrebex.TalkingFriends.Iap;
using Renrebex.TalkingFriends.Localization;
using Windows.UI.Xaml.Media;
using Renrebex.Utils;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Media.Imaging;
namespace Renrebex.UI
{
    public sealed partial class BuyIapButton : UserControl
    {

        /// <summary>
        /// Set by the constructor; with null, taps do nothing.
        /// </summary>
        private IBuyIapButtonLogic logic = null;
        /// <summary>
        /// Cached from the theme so the ShowCurrencyIcon setter can choose the right-hand offset
        /// without reading the theme again.
        /// </summary>
        private HorizontalAlignment alignment;

        /// <summary>
        /// Starts from the class defaults and the theme's alignment; the logic then fills in its
        /// pack and handles taps.
        /// </summary>
        public BuyIapButton(IBuyIapButtonLogic logic)
        {
            InitializeComponent();
            this.logic = logic;
            // This must run before ShowCurrencyIcon is set, because that setter reads alignment to
            // size the offset column.
            alignment = UITheme.IapHorizontalAlignment;
            _mainTextElement.HorizontalAlignment = alignment;
            AdditionalText = DefaultAdditonalText;
            BannerText = DefaultBannerText;
            IconSource = DefaultIconSource;
            CurrencyIconSource = DefaultCurrencyIconSource;
            ShowCurrencyIcon = true;
            LocalizeComponent();
            Tapped += OnButtonTapped;
            if (logic != null)
            {
                // Init runs last, so any text, icons or visibility it sets replace the defaults
                // assigned above.
                logic.Init(this);
            }
        }
        public string Text
        {
            get
            {
                return _mainTextBlock.Text;
            }
            set
            {
                _mainTextBlock.Text = value;
            }
        }

        public string AdditionalText
        {
            get
            {
                return _additionalTextBlock.Text;
            }
            set
            {
                _additionalTextBlock.Text = value;
                // This can only hide the block, never show it. For example, setting an empty
                // string collapses the block, and later non-empty text leaves it collapsed until
                // ShowAdditionalText is set to true again.
                ShowAdditionalText = ShowAdditionalText && !String.IsNullOrEmpty(value);
            }
        }

        public string BannerText
        {
            get
            {
                return _bannerTextBlock.Text;
            }
            set
            {
                _bannerTextBlock.Text = value;
            }
        }

        public ImageSource IconSource
        {
            get
            {
                return _ninePatchButton.IconSource;
            }
            set
            {
                _ninePatchButton.IconSource = value;
            }
        }

        public ImageSource CurrencyIconSource
        {
            get
            {
                return _currencyIconImage.Source;
            }
            set
            {
                _currencyIconImage.Source = value;
            }
        }

        /// <summary>
        /// These statics are public and writable, but the constructor reads them only once, so
        /// changing one affects only buttons created afterwards.
        /// </summary>
        public static string DefaultAdditonalText = LocalizationManager.PlusNoAds;
        public static string DefaultBannerText = "FREE";
        public static ImageSource DefaultIconSource = null;
        /// <summary>
        /// Uses the theme's currency icon URI if one is set, otherwise the bundled coin image. The
        /// BitmapImage is created once and shared by every button.
        /// </summary>
        public static ImageSource DefaultCurrencyIconSource = new BitmapImage(
                UITheme.CurrencyListIconImageUri != null ? 
                UITheme.CurrencyListIconImageUri : 
                CommonUtils.CreatePlatformUri("/Images/consumables/wardrobe_coin_list.png", "TalkingFriends"));

        private async Task ButtonPressed()
        {
            if (logic != null)
            {
                await logic.Clicked();
            }
        }

        public bool ShowAdditionalText
        {
            get
            {
                return _additionalTextBlock.Visibility == Visibility.Visible;
            }
            set
            {
                _additionalTextBlock.Visibility = value ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        public bool ShowCurrencyIcon
        {
            get
            {
                return _currencyIconImage.Visibility == Visibility.Visible;
            }
            set
            {
                _currencyIconImage.Visibility = value ? Visibility.Visible : Visibility.Collapsed;
                // With the icon hidden on a right-aligned button, the offset grows from 5 to 10.
                // For example, right alignment with ShowCurrencyIcon false gives 10, and any other
                // combination gives 5.
                if (!value && alignment == HorizontalAlignment.Right)
                {
                    _rightOffset.Width = new GridLength(10);
                }
                else
                {
                    _rightOffset.Width = new GridLength(5);
                }
            }
        }

        /// <summary>
        /// Copies the manager's current flow direction to the four text elements. The constructor
        /// calls this once, so a later direction change only takes effect after another call.
        /// </summary>
        public void LocalizeComponent()
        {
            var flowDirection = LocalizationManager.FlowDirection;
            _bannerTextBlock.FlowDirection = flowDirection;
            _mainTextBlock.FlowDirection = flowDirection;
            _mainTextElement.FlowDirection = flowDirection;
            _additionalTextBlock.FlowDirection = flowDirection;
        }

        private async void OnButtonTapped(object sender, TappedRoutedEventArgs e)
        {
            await ButtonPressed();
        }
    }
}
