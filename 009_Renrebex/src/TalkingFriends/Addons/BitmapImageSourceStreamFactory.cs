using System;
using Windows.Storage;
using Windows.Storage.Streams;
using Windows.UI.Xaml.Media.Imaging;
using System.Threading.Tasks;

namespace Renrebex.TalkingFriends.Addons {
    public class BitmapImageSourceStreamFactory : IStreamFactory {
        
        public async Task<object> CreateBitmapImageSourceStream(string assetPath) {
            StorageFile fileCopy = await StorageFile.GetFileFromApplicationUriAsync(new Uri("ms-appx://" + assetPath));
            IRandomAccessStreamWithContentType bitmapStream = await fileCopy.OpenReadAsync();
            
            // Returned open, so the caller owns it and must dispose it.
            return bitmapStream;
        }

        public async Task<object> CreateBitmapImage(string assetPath) {
            assetPath = "ms-appx://" + assetPath;
            var bitmapImage = new BitmapImage(new Uri(assetPath));

            return bitmapImage;
        }

    }
}
