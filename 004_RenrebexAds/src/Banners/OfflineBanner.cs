/*
 * Supplies a banner that shows one image, taken from OfflineBannerPath or from a default
 * app-package asset. Each RequestNewElement call builds a new Image under BannerLock, stores it in
 * element and attaches tap and load handlers. The handlers report engagement and receipt to the
 * base Banner. Clean takes the same lock, detaches both handlers from the stored element and
 * clears Initialized. Because element holds only the latest Image, Clean detaches handlers from
 * that one only.
 */
using System;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Media.Imaging;
using Renrebex.WinUtils.Log;

namespace Renrebex.Ads.Banners
{
    public class OfflineBanner : Banner
    {
        private static readonly String TAG = typeof (OfflineBanner).ToString();

        private const String OFFLINE_BANNER_DEFAULT_PATH = "ms-appx:///Assets/Ads/OfflineBanner.png";
        /// <summary>
        /// Null or empty selects the default asset; any other value is used as given.
        /// </summary>
        public String OfflineBannerPath;
        private FrameworkElement element;

        public OfflineBanner()
        {
        }

        public OfflineBanner(AdManager adManager) : base(adManager)
        {
        }

        public override BannerType BannerType
        {
            get { return BannerType.OfflineBanner; }
        }

        public override FrameworkElement RequestNewElement()
        {
            lock (BannerLock)
            {
                var image = new Image();
                var imageBitmap = new BitmapImage();
                if (!String.IsNullOrEmpty(OfflineBannerPath))
                {
                    // With RelativeOrAbsolute, both an absolute URI string and a relative one are
                    // accepted here.
                    imageBitmap.UriSource = new Uri(OfflineBannerPath, UriKind.RelativeOrAbsolute);
                }
                else
                {
                    imageBitmap.UriSource = new Uri(OFFLINE_BANNER_DEFAULT_PATH, UriKind.RelativeOrAbsolute);
                }

                if (imageBitmap == null)
                {
                    this.OnError("File does not exist: " + (!String.IsNullOrEmpty(OfflineBannerPath) ? OfflineBannerPath : OFFLINE_BANNER_DEFAULT_PATH));
                    this.element = GetErrorElement();
                }

                image.Source = imageBitmap;
                image.Stretch = Windows.UI.Xaml.Media.Stretch.Fill;

                this.element = image;
                // The handlers go on the stored element, so Clean can detach the same delegates
                // later.
                element.Tapped += OnElementTapped;
                // The ad counts as received once XAML loads the element, not when the bitmap
                // source is set.
                element.Loaded += OnElementLoaded;
                return element;
            }
        }

        public override void Clean()
        {
            lock (BannerLock)
            {
                if (this.element != null)
                {
                    this.element.Tapped -= OnElementTapped;
                    this.element.Loaded -= OnElementLoaded;

                    // Initialized is reset only when an element was created; with none, Clean
                    // leaves it unchanged.
                    this.Initialized = false;
                }
            }
        }

        private void OnElementTapped(object sender, TappedRoutedEventArgs args)
        {
            this.OnAdEngaged();
        }

        private void OnElementLoaded(object sender, RoutedEventArgs args)
        {
            this.OnAdRecieved();
        }

        /// <summary>
        /// This only logs the message under TAG; it does not notify the base Banner.
        /// </summary>
        private void OnError(string errMsg)
        {
            Logger.ErrorT(TAG, "Loading default offline image failed: " + errMsg);
        }

        /// <summary>
        /// Builds a placeholder TextBox with fixed text in place of the image.
        /// </summary>
        private FrameworkElement GetErrorElement()
        {
            var textBox = new TextBox();
            textBox.Text = "OFFLINE BANNER";
            return textBox;
        }
    }
}
