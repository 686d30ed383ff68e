/*
 * Shows a banner strip of fixed height whose image comes from the OfflineImageUri dependency
 * property. Setting that property through its wrapper stores the value and calls UpdateBanners,
 * which loads the image only when the provider indices differ, then marks them equal.
 */
using System;
using Windows.Foundation;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Markup;
using Windows.UI.Xaml.Media;
using Windows.UI.Xaml.Media.Imaging;

namespace Renrebex.XAML
{
    public sealed partial class BannerAdsControl : UserControl
    {
        /// <summary>
        /// Static, so it is shared by every instance; the constructor applies it as the control's
        /// height.
        /// </summary>
        private static int BannerHeight = 40;

        private bool isVisible = false;
        public bool IsBannerVisible { get { return isVisible; } }

        public BannerAdsControl()
        {
            this.InitializeComponent();
            this.Height = BannerHeight;
        }

        private int nextProvider = 0;
        /// <summary>
        /// Starting at -1 makes it differ from nextProvider (0), so the first UpdateBanners call
        /// loads the image.
        /// </summary>
        private int currentProvider = -1;

        public event EventHandler StatusChanged;

        /// <summary>
        /// Registered with no metadata callback, so UpdateBanners runs only through the CLR setter,
        /// not when XAML or bindings call SetValue directly.
        /// </summary>
        public static readonly DependencyProperty OfflineImageUriProperty = DependencyProperty.Register("OfflineImageUri", typeof(Uri), typeof(BannerAdsControl), null);

        public Uri OfflineImageUri
        {
            get { return GetValue(OfflineImageUriProperty) as Uri; }
            set
            {
                SetValue(OfflineImageUriProperty, value);
                UpdateBanners();
            }
        }

        private void UpdateBanners()
        {
            if (currentProvider != nextProvider)
            { 

                if (OfflineImageUri != null)
                {
                    OfflineBannerElement.Source = new BitmapImage(OfflineImageUri);
                    OfflineBannerElement.HorizontalAlignment = Windows.UI.Xaml.HorizontalAlignment.Center;
                    OfflineBannerElement.VerticalAlignment = Windows.UI.Xaml.VerticalAlignment.Center;
                    OfflineBannerElement.Stretch = Stretch.UniformToFill;
                }

                // After this the indices match, so later calls, even with a new OfflineImageUri,
                // skip the reload until nextProvider changes.
                currentProvider = nextProvider;
            }
        }
    }
}
