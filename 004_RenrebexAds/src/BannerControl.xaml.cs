using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Renrebex.Ads.Banners;
using Renrebex.Ads.Model;
using Renrebex.WinUtils.Utils;

namespace Renrebex.Ads
{
    /// <summary>
    /// The banner area that the game adds to a panel. It holds the element of the banner being
    /// requested, see-through, and shows it in place of the previous one once its ad arrives.
    /// </summary>
    public sealed partial class BannerControl : UserControl
    {
        private FrameworkElement shownElement;
        private FrameworkElement requestedElement;
        private double bannerWidth;
        private double bannerHeight;

        private BannerControl()
        {
            InitializeComponent();
        }

        public BannerControl(BannerManager bannerManager) : this()
        {
        }

        public BannerControl(InHouseBannerManager bannerManager) : this()
        {
        }

        public bool OfflineBannerDisplayed { get; set; }

        public double BannerWidth
        {
            get { return bannerWidth; }
            set
            {
                bannerWidth = value;
                Width = value;
            }
        }

        public double BannerHeight
        {
            get { return bannerHeight; }
            set
            {
                bannerHeight = value;
                Height = value;
            }
        }

        /// <summary>
        /// The label shows the country code; it is visible over banners whose provider has AdLabel set.
        /// </summary>
        public void SetAdLabel(string cc)
        {
            txtAdLabel.Text = cc ?? string.Empty;
        }

        internal void BannerManager_OnSetVisibility(object sender, bool visible)
        {
            ThreadingExtensions.CallOnUI(() =>
            {
                Visibility = visible ? Visibility.Visible : Visibility.Collapsed;
            });
        }

        /// <summary>
        /// The element goes into the visual tree at once, so that it loads, but stays see-through
        /// until its ad is received. An element whose ad never came is replaced.
        /// </summary>
        internal void BannerManager_OnNewElement(object sender, AdNewElementArgs args)
        {
            if (args.UIElement == null)
            {
                return;
            }
            if (requestedElement != null)
            {
                gridBanner.Children.Remove(requestedElement);
            }
            requestedElement = args.UIElement;
            requestedElement.Opacity = 0;
            gridBanner.Children.Add(requestedElement);
        }

        internal void BannerManager_OnAdReceived(object sender, AdEventArgs args)
        {
            if (requestedElement != null)
            {
                if (shownElement != null)
                {
                    gridBanner.Children.Remove(shownElement);
                }
                shownElement = requestedElement;
                requestedElement = null;
                shownElement.Opacity = 1;
            }
            Banner banner = sender as Banner;
            txtAdLabel.Visibility = (banner != null && banner.AdLabel) ? Visibility.Visible : Visibility.Collapsed;
        }
    }
}
