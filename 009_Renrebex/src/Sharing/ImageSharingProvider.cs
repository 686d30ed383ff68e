/*
 * Shares a bitmap by writing it once as a JPEG file in the app's local folder and returning the
 * file path. ProvideContent returns null when no bitmap was given, and it caches the path so later
 * calls skip the write. Result stays null until that first write completes.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Renrebex.WinUtils;
using Windows.Storage;
using Windows.UI.Xaml.Media.Imaging;
using Windows.Storage.Streams;

namespace Renrebex.Sharing
{
    public class ImageSharingProvider : ISharingProvider
    {
        WriteableBitmap image = null;
        string filename = null;

        public ImageSharingProvider(WriteableBitmap bitmap)
        {
            image = bitmap;
        }

        public Object Result
        {
            get { return filename; }
        }

        public ShareContent ContentType
        {
            get { return ShareContent.Image; }
        }

        public WriteableBitmap Bitmap
        {
            get { return image; }
        }

        public async Task<Object> ProvideContent()
        {
            if (image == null)
            {
                return null;
            }

            if (filename != null)
            {
                return filename;
            }

            // Save to file.
            StorageFolder folder = ApplicationData.Current.LocalFolder;
            // The fixed name with ReplaceExisting means every provider overwrites the same file,
            // so a path shared earlier then holds the newest image.
            StorageFile file = await folder.CreateFileAsync("sharedImage.jpg", CreationCollisionOption.ReplaceExisting);
            using (IRandomAccessStream stream = await file.OpenAsync(FileAccessMode.ReadWrite))
            {
                await image.ToStreamAsJpeg(stream);
                stream.Seek(0);
            }
            filename = file.Path;
            return filename;
        }
    }
}
