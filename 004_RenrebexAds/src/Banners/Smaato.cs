using System;
using System.Runtime.InteropServices.WindowsRuntime;
using System.Threading.Tasks;
using Windows.Foundation;
using Windows.UI.Xaml;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Input;
using Windows.UI.Xaml.Media.Imaging;
using Renrebex.WinUtils;
using Renrebex.WinUtils.Storage;

using FileAccess = Renrebex.WinUtils.Storage.FileAccess;

namespace Renrebex.Ads.Banners
{
    /// <summary>
    /// Banner backed by the Smaato SOMA SDK; the SDK saves the ad image under the local folder
    /// "SOMA", and this class reads it from there and shows it in an Image.
    /// </summary>
    public class Smaato : Banner
    {
        private String somaAdUri = String.Empty;
        private SOMAWP81.SomaAd somaAd;
        private Image bannerImg;

        public Smaato()
        {
        }

        public Smaato(AdManager adManager) : base(adManager)
        {
        }

        public override BannerType BannerType
        {
            get { return BannerType.Smaato; }
        }

        public override FrameworkElement RequestNewElement()
        {
            lock (this.BannerLock)
            {
                // Create and initialize SomaAd instance with ad-interval 60000 (= 1 minute)
                this.somaAd = new SOMAWP81.SomaAd();

                int pub;
                int adSpace;
                var isPubValidNumber = int.TryParse(AppId, out pub);
                var isSpaceValidNumber = int.TryParse(SecondaryId, out adSpace);
                // Ids that are not numbers, or a request for test ads, switch both ids to 0, which
                // also makes the image-type check in somaAd_NewAvailable pass.
                if (!isPubValidNumber || !isSpaceValidNumber || this.ShowTestAds)
                {
                    pub = 0;
                    adSpace = 0;
                }

                this.somaAd.Pub = pub; // Required parameter!
                this.somaAd.Adspace = adSpace; // Required parameter!
                this.somaAd.Coppa = this.Coppa; // Optional parameter: Set "Coppa" to true if you want to enable "Children-Directed-Content-Flag".
                this.somaAd.AdInterval = 60000; // Auto update interval in ms
                this.somaAd.LocationUseOK = false; //Set false to disable location services.

                this.bannerImg = new Image();

                this.somaAd.NewAdAvailable += somaAd_NewAvailable;
                this.somaAd.GetAdError += somaAd_GetAdError;
                this.bannerImg.Tapped += bannerImg_Tap;

                //Get ad explicitly:
                this.somaAd.GetAd();

                return this.bannerImg;
            }
        }

        /// <summary>
        /// somaAdUri stays empty until an ad with a link arrives; an empty string is not an
        /// absolute URI, so a tap before that is ignored.
        /// </summary>
        private void bannerImg_Tap(object sender, TappedRoutedEventArgs e)
        {
            if (String.IsNullOrEmpty(somaAdUri))
            {
                return;
            }

            // Call uri from your click event handler
            Windows.System.Launcher.LaunchUriAsync(new Uri(somaAdUri, UriKind.Absolute));

            this.OnAdEngaged();
        }


        private void somaAd_GetAdError(object sender, string ErrorCode, string ErrorDescription)
        {
            lock (this.BannerLock)
            {
                if (this.somaAd != null)
                {
                    // Error code "42" is reported as a missing ad, not an error; the details are
                    // read from the SDK instance, not from the event arguments.
                    if (this.somaAd.ErrorCode == "42")
                    {
                        this.OnNoAd();
                    }
                    else
                    {
                        this.OnAdError(this.somaAd.ErrorCode + ":" + this.somaAd.ErrorDescription);
                    }
                }
            }
        }


        private async void somaAd_NewAvailable(object sender, EventArgs e)
        {
            string bannerImageName;

            lock (this.BannerLock)
            {
                if (this.somaAd == null || this.bannerImg == null)
                {
                    this.OnAdError("Not initialized");
                    return;
                }

                // Non-image ads are reported as no ad, unless the ad space is 0, in which case any
                // type is accepted.
                if (this.somaAd.AdType != "IMG" && this.somaAd.Adspace != 0)
                {
                    this.OnNoAd();
                    return;
                }

                // An empty link keeps the previous one, so a tap can open the link of an earlier
                // ad.
                if (!String.IsNullOrEmpty(this.somaAd.Uri))
                {
                    this.somaAdUri = this.somaAd.Uri;
                }

                // Read a Jpeg from the local storage to show it as Soma banner.
                bannerImageName = this.somaAd.AdImageFileName;
            }

            BitmapImage bannerImageData = await this.LoadImageFromStorage(bannerImageName);

            // bannerImg is read again after the await; a Clean during the load sets it to null,
            // and the ad is then dropped.
            Image image = this.bannerImg;
            if (image == null)
            {
                return;
            }

            if (bannerImageData == null)
            {
                this.OnAdError("Failed loading banner image from isolated storage");
                return;
            }

            image.Source = bannerImageData;
            image.Stretch = Windows.UI.Xaml.Media.Stretch.Fill;

            this.OnAdRecieved();
        }

        private async Task<BitmapImage> LoadImageFromStorage(string filePath)
        {
            try
            {
                // read byte array from local storage
                var folder =
                    await StorageManager.Current.LocalFolder.GetFolderAsync("SOMA");
                var file =
                    await folder.GetFileAsync(filePath);
                byte[] data;

                using (var stream = await file.OpenAsync(FileAccess.Read))
                {
                    // One Read call is assumed to fill the whole buffer; the stream length must
                    // fit in an int.
                    data = new byte[stream.Length];
                    stream.Read(data, 0, data.Length);
                }

                // convert byte array to BitmapImage
                var result = new BitmapImage();
                var ms = new Windows.Storage.Streams.InMemoryRandomAccessStream();
                await ms.WriteAsync(data.AsBuffer());
                // Rewind to the start, otherwise SetSource would read from the end of the data
                // just written.
                ms.Seek(0);
                result.SetSource(ms);
                return result;
            }
            catch (Exception e)
            {
                this.WriteLog("Exception while loading banner data: " + e.Message);
                return null;
            }
        }

        public override void Clean()
        {
            lock (this.BannerLock)
            {
                if (this.somaAd != null)
                {
                    this.WriteLog("Cleaning banner instance");
                    // Event handlers are not removed here; after Dispose a late SDK event finds
                    // bannerImg null and reports "Not initialized".
                    this.somaAd.Dispose();
                    this.bannerImg = null;
                    this.Initialized = false;
                }
            }
        }
    }
}
