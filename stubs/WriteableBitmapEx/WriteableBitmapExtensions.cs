// Stands in for the WriteableBitmapEx library (WriteableBitmapExtensions, BitmapContext): the
// extension methods this game calls, doing the pixel work over WriteableBitmap.PixelBuffer
// (premultiplied BGRA, four bytes a pixel).
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices.WindowsRuntime;
using System.Threading.Tasks;
using Windows.Foundation;
using Windows.Graphics.Imaging;
using Windows.Storage.Streams;

namespace Windows.UI.Xaml.Media.Imaging
{
    /// <summary>
    /// Keeps a bitmap's pixels read once while open, so GetPixel calls do not copy the buffer
    /// each time. Contexts on one bitmap nest; the last Dispose releases the copy.
    /// </summary>
    public sealed class BitmapContext : IDisposable
    {
        private static readonly Dictionary<WriteableBitmap, BitmapContext> open = new Dictionary<WriteableBitmap, BitmapContext>();

        private readonly WriteableBitmap bitmap;
        private int count;

        internal byte[] Pixels { get; private set; }

        private BitmapContext(WriteableBitmap bitmap)
        {
            this.bitmap = bitmap;
            Pixels = bitmap.PixelBuffer.ToArray();
        }

        internal static BitmapContext Acquire(WriteableBitmap bitmap)
        {
            lock (open)
            {
                BitmapContext context;
                if (!open.TryGetValue(bitmap, out context))
                {
                    context = new BitmapContext(bitmap);
                    open.Add(bitmap, context);
                }
                context.count++;
                return context;
            }
        }

        internal static byte[] OpenPixels(WriteableBitmap bitmap)
        {
            lock (open)
            {
                BitmapContext context;
                return open.TryGetValue(bitmap, out context) ? context.Pixels : null;
            }
        }

        /// <summary>
        /// Dispose here only drops the shared copy once the count reaches zero, because the
        /// extension methods in this stub write each change to the pixel buffer at once; in
        /// WriteableBitmapEx, disposing the last read-write context is what copies the pixels back
        /// to the bitmap.
        /// </summary>
        public void Dispose()
        {
            lock (open)
            {
                if (count > 0 && --count == 0)
                {
                    open.Remove(bitmap);
                }
            }
        }
    }

    public static class WriteableBitmapExtensions
    {
        /// <summary>
        /// This stub has only these three blend modes; WriteableBitmapEx also offers others, such
        /// as Additive and Multiply.
        /// </summary>
        public enum BlendMode
        {
            /// <summary>Alpha blending of the source over the destination.</summary>
            Alpha,
            /// <summary>The destination is kept where the source is opaque, by the source alpha.</summary>
            Mask,
            /// <summary>The source replaces the destination.</summary>
            None
        }

        public enum Interpolation
        {
            NearestNeighbor,
            Bilinear
        }

        private static byte[] ReadPixels(WriteableBitmap bitmap)
        {
            return BitmapContext.OpenPixels(bitmap) ?? bitmap.PixelBuffer.ToArray();
        }

        private static void WritePixels(WriteableBitmap bitmap, byte[] pixels)
        {
            pixels.CopyTo(bitmap.PixelBuffer);
            bitmap.Invalidate();
        }

        private static WriteableBitmap Create(int width, int height, byte[] pixels)
        {
            var bitmap = new WriteableBitmap(width, height);
            WritePixels(bitmap, pixels);
            return bitmap;
        }

        /// <summary>
        /// WriteableBitmapEx also has an overload that takes a ReadWriteMode; this stub has none
        /// and treats every context alike.
        /// </summary>
        public static BitmapContext GetBitmapContext(this WriteableBitmap bmp)
        {
            return BitmapContext.Acquire(bmp);
        }

        /// <summary>
        /// The colour at (x, y), with the premultiplied channels divided back by alpha.
        /// </summary>
        public static Color GetPixel(this WriteableBitmap bmp, int x, int y)
        {
            byte[] pixels = ReadPixels(bmp);
            int i = (y * bmp.PixelWidth + x) * 4;
            byte a = pixels[i + 3];
            if (a == 0)
            {
                return Color.FromArgb(0, 0, 0, 0);
            }
            return Color.FromArgb(a, (byte)(pixels[i + 2] * 255 / a), (byte)(pixels[i + 1] * 255 / a), (byte)(pixels[i] * 255 / a));
        }

        /// <summary>
        /// Draws sourceRect of source into destRect of bmp, scaled to fit (nearest pixel); parts
        /// outside either bitmap are skipped.
        /// </summary>
        public static void Blit(this WriteableBitmap bmp, Rect destRect, WriteableBitmap source, Rect sourceRect, BlendMode blendMode = BlendMode.Alpha)
        {
            int dw = (int)destRect.Width, dh = (int)destRect.Height;
            if (dw <= 0 || dh <= 0 || sourceRect.Width <= 0 || sourceRect.Height <= 0)
            {
                return;
            }
            int dx = (int)destRect.X, dy = (int)destRect.Y;
            int targetWidth = bmp.PixelWidth, targetHeight = bmp.PixelHeight;
            int sourceWidth = source.PixelWidth, sourceHeight = source.PixelHeight;
            byte[] target = ReadPixels(bmp);
            byte[] src = ReadPixels(source);
            double scaleX = sourceRect.Width / dw, scaleY = sourceRect.Height / dh;

            for (int y = 0; y < dh; y++)
            {
                int ty = dy + y;
                int sy = (int)(sourceRect.Y + y * scaleY);
                if (ty < 0 || ty >= targetHeight || sy < 0 || sy >= sourceHeight)
                {
                    continue;
                }
                for (int x = 0; x < dw; x++)
                {
                    int tx = dx + x;
                    int sx = (int)(sourceRect.X + x * scaleX);
                    if (tx < 0 || tx >= targetWidth || sx < 0 || sx >= sourceWidth)
                    {
                        continue;
                    }
                    int ti = (ty * targetWidth + tx) * 4;
                    int si = (sy * sourceWidth + sx) * 4;
                    int sa = src[si + 3];
                    for (int c = 0; c < 4; c++)
                    {
                        switch (blendMode)
                        {
                            case BlendMode.None:
                                target[ti + c] = src[si + c];
                                break;
                            case BlendMode.Mask:
                                target[ti + c] = (byte)(target[ti + c] * sa / 255);
                                break;
                            default:
                                target[ti + c] = (byte)(src[si + c] + target[ti + c] * (255 - sa) / 255);
                                break;
                        }
                    }
                }
            }
            WritePixels(bmp, target);
        }

        public static WriteableBitmap Crop(this WriteableBitmap bmp, int x, int y, int width, int height)
        {
            int sourceWidth = bmp.PixelWidth, sourceHeight = bmp.PixelHeight;
            x = Math.Max(0, x);
            y = Math.Max(0, y);
            width = Math.Min(width, sourceWidth - x);
            height = Math.Min(height, sourceHeight - y);
            if (width <= 0 || height <= 0)
            {
                return new WriteableBitmap(1, 1);
            }
            byte[] src = ReadPixels(bmp);
            var result = new byte[width * height * 4];
            for (int row = 0; row < height; row++)
            {
                Array.Copy(src, ((y + row) * sourceWidth + x) * 4, result, row * width * 4, width * 4);
            }
            return Create(width, height, result);
        }

        public static WriteableBitmap Clone(this WriteableBitmap bmp)
        {
            return Create(bmp.PixelWidth, bmp.PixelHeight, ReadPixels(bmp));
        }

        public static WriteableBitmap Resize(this WriteableBitmap bmp, int width, int height, Interpolation interpolation)
        {
            int sourceWidth = bmp.PixelWidth, sourceHeight = bmp.PixelHeight;
            byte[] src = ReadPixels(bmp);
            var result = new byte[width * height * 4];
            double scaleX = (double)sourceWidth / width, scaleY = (double)sourceHeight / height;
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    int ri = (y * width + x) * 4;
                    if (interpolation == Interpolation.NearestNeighbor)
                    {
                        int si = ((int)(y * scaleY) * sourceWidth + (int)(x * scaleX)) * 4;
                        Array.Copy(src, si, result, ri, 4);
                        continue;
                    }
                    // Sample at the pixel centre and weight the four neighbours.
                    double fx = Math.Max(0, (x + 0.5) * scaleX - 0.5), fy = Math.Max(0, (y + 0.5) * scaleY - 0.5);
                    int x0 = Math.Min((int)fx, sourceWidth - 1), y0 = Math.Min((int)fy, sourceHeight - 1);
                    int x1 = Math.Min(x0 + 1, sourceWidth - 1), y1 = Math.Min(y0 + 1, sourceHeight - 1);
                    double wx = fx - x0, wy = fy - y0;
                    for (int c = 0; c < 4; c++)
                    {
                        double top = src[(y0 * sourceWidth + x0) * 4 + c] * (1 - wx) + src[(y0 * sourceWidth + x1) * 4 + c] * wx;
                        double bottom = src[(y1 * sourceWidth + x0) * 4 + c] * (1 - wx) + src[(y1 * sourceWidth + x1) * 4 + c] * wx;
                        result[ri + c] = (byte)Math.Round(top * (1 - wy) + bottom * wy);
                    }
                }
            }
            return Create(width, height, result);
        }

        /// <summary>
        /// A new bitmap of the given size holding the pixel buffer's bytes (BGRA, as
        /// RenderTargetBitmap.GetPixelsAsync gives them).
        /// </summary>
        public static Task<WriteableBitmap> FromPixelBuffer(this WriteableBitmap bmp, IBuffer pixelBuffer, int width, int height)
        {
            return Task.FromResult(Create(width, height, pixelBuffer.ToArray()));
        }

        public static async Task ToStreamAsJpeg(this WriteableBitmap bmp, IRandomAccessStream destination)
        {
            BitmapEncoder encoder = await BitmapEncoder.CreateAsync(BitmapEncoder.JpegEncoderId, destination);
            encoder.SetPixelData(BitmapPixelFormat.Bgra8, BitmapAlphaMode.Ignore, (uint)bmp.PixelWidth, (uint)bmp.PixelHeight, 96, 96, ReadPixels(bmp));
            await encoder.FlushAsync();
        }
    }
}
