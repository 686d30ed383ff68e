// Stands in for WinRTXamlToolkit.Imaging.IBufferExtensions (WinRT XAML Toolkit): GetPixels over a
// WriteableBitmap's pixel buffer, as a byte copy that UpdateFromBytes writes back.
using System.Runtime.InteropServices.WindowsRuntime;
using Windows.Storage.Streams;

namespace WinRTXamlToolkit.Imaging
{
    public static class IBufferExtensions
    {
        public static PixelBufferInfo GetPixels(this IBuffer pixelBuffer)
        {
            return new PixelBufferInfo(pixelBuffer);
        }

        /// <summary>
        /// The buffer's bytes (BGRA, four a pixel); changes reach the buffer on UpdateFromBytes.
        /// </summary>
        public class PixelBufferInfo
        {
            private readonly IBuffer pixelBuffer;

            public byte[] Bytes { get; private set; }

            public PixelBufferInfo(IBuffer pixelBuffer)
            {
                this.pixelBuffer = pixelBuffer;
                Bytes = pixelBuffer.ToArray();
            }

            public void UpdateFromBytes()
            {
                Bytes.CopyTo(pixelBuffer);
            }
        }
    }
}
