namespace Renrebex.Core.Recording
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Runtime.InteropServices.WindowsRuntime;
    using System.Threading.Tasks;
    using Renrebex.Utils;
    using Windows.UI.Xaml.Media.Imaging;

    /// <summary>
    /// Represents a frame with a bitmap image as a source
    /// </summary>
    public class ImageFrameInfo : IFrameInfo
    {
        /// <summary>
        /// Create a image frame info from a bitmapimage source
        /// </summary>
        /// <param name="durationInMiliseconds">Time that the frame stays static</param>
        /// <param name="imageUri">Uri to image</param>
        public static async Task<ImageFrameInfo> FromBitmapImage(int durationInMiliseconds, Uri imageUri)
        {
            // Loads the image as a writeable bitmap so its raw pixel buffer can be read and copied
            // into a plain array.
            var bitmap = await ImageUtils.GetWriteableBitmapAsync(imageUri);
            var bitmapStream = bitmap.PixelBuffer.AsStream();
            // Four bytes per pixel, so a 480 by 800 image needs 1,536,000 bytes; the frame keeps
            // this copy, not the bitmap.
            var tempBuffer = new byte[bitmap.PixelWidth * bitmap.PixelHeight * 4];
            // Reads from the start of the pixel buffer, wherever the stream position was left.
            bitmapStream.Seek(0, SeekOrigin.Begin);
            bitmapStream.Read(tempBuffer, 0, tempBuffer.Length);

            return new ImageFrameInfo(durationInMiliseconds, tempBuffer);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ImageFrameInfo" /> class.
        /// </summary>
        /// <param name="duration">The duration in miliseconds.</param>
        /// <param name="pixelBuffer">The pixel buffer.</param>
        public ImageFrameInfo(int duration, byte[] pixelBuffer)
        {
            this.DurationInMiliseconds = duration;
            // The array is kept as given, so later changes by the caller show up in PixelData.
            this.pixelBuffer = pixelBuffer;
        }

        /// <summary>
        /// The duration of the of the frame in miliseconds
        /// </summary>
        public int DurationInMiliseconds
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the pixel data.
        /// </summary>
        /// <value>
        /// The pixel data.
        /// </value>
        public byte[] PixelData
        {
            get
            {
                return pixelBuffer;
            }
        }

        private byte[] pixelBuffer;

        /// <summary>
        /// Retrieves the bitmap content
        /// </summary>
        /// <param name="targetBuffer">Buffer where bitmap data is extracted.</param>
        public void GetFramePixelBuffer(byte[] targetBuffer)
        {
            // Copies only as many bytes as both buffers hold, so a target of another size is
            // neither overrun nor padded; any extra target bytes keep their old contents.
            Buffer.BlockCopy(pixelBuffer, 0, targetBuffer, 0, Math.Min(pixelBuffer.Length, targetBuffer.Length));
        }
    }
}
