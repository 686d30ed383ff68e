/*
 * Pixel operations on WriteableBitmap. Tint scales and Add offsets every channel in place, reading
 * 4-byte pixels in B, G, R, A order. Both then write the bytes back and invalidate the bitmap so
 * it redraws. Combine copies background into destination, applies mask to a copy of foreground
 * with the Mask blend mode, and alpha-blends that copy on top.
 */
using System;
using Windows.UI;
using Windows.Foundation;
using WinRTXamlToolkit.Imaging;

namespace Windows.UI.Xaml.Media.Imaging
{
    public static class WriteableBitmapCustomExtensions
    {
        /// <summary>
        /// Each channel is multiplied by the tint channel divided by 255: red 200 with tint R 128
        /// gives 200 × 0.502 ≈ 100.4, truncated to 100. A white tint leaves colors unchanged, and
        /// alpha is scaled the same way.
        /// </summary>
        public static void Tint(this WriteableBitmap target, Color tintColor)
        {
            var pixels = target.PixelBuffer.GetPixels();

            var sourceBitmapBytes = pixels.Bytes;
            for (var index = 0; index < sourceBitmapBytes.Length; index += 4)
            {
                sourceBitmapBytes[index + 2] = (byte)Math.Min(sourceBitmapBytes[index + 2] * (tintColor.R / 255.0), 255);
                sourceBitmapBytes[index + 1] = (byte)Math.Min(sourceBitmapBytes[index + 1] * (tintColor.G / 255.0), 255);
                sourceBitmapBytes[index + 0] = (byte)Math.Min(sourceBitmapBytes[index + 0] * (tintColor.B / 255.0), 255);
                sourceBitmapBytes[index + 3] = (byte)Math.Min(sourceBitmapBytes[index + 3] * (tintColor.A / 255.0), 255);
            }
            // Writes the changed bytes back to the pixel buffer before Invalidate requests a
            // redraw.
            pixels.UpdateFromBytes();
            target.Invalidate();
        }

        public static void Combine(this WriteableBitmap destination, WriteableBitmap background, WriteableBitmap mask, WriteableBitmap foreground)
        {
            // Skipped when background is destination itself, since destination already holds the
            // background.
            if (background != destination)
            {
                WriteableBitmapExtensions.Blit(destination, new Rect(0d, 0d, destination.PixelWidth, destination.PixelHeight), background, new Rect(0d, 0d, background.PixelWidth, background.PixelHeight), WriteableBitmapExtensions.BlendMode.None);
            }
            // The mask is applied to a clone, so the foreground argument is left unchanged.
            var colorMask = foreground.Clone();
            WriteableBitmapExtensions.Blit(colorMask, new Rect(0d, 0d, colorMask.PixelWidth, colorMask.PixelHeight), mask, new Rect(0d, 0d, mask.PixelWidth, mask.PixelHeight), WriteableBitmapExtensions.BlendMode.Mask);
            WriteableBitmapExtensions.Blit(destination, new Rect(0d, 0d, destination.PixelWidth, destination.PixelHeight), colorMask, new Rect(0d, 0d, colorMask.PixelWidth, colorMask.PixelHeight), WriteableBitmapExtensions.BlendMode.Alpha);
        }

        /// <summary>
        /// Adds the color to each channel and caps it at 255: blue 240 plus 30 gives 255, not the
        /// wrapped value 14.
        /// </summary>
        public static void Add(this WriteableBitmap target, Color addColor)
        {
            var pixels = target.PixelBuffer.GetPixels();

            var sourceBitmapBytes = pixels.Bytes;
            for (var index = 0; index < sourceBitmapBytes.Length; index += 4)
            {
                sourceBitmapBytes[index + 2] = (byte)Math.Min((sourceBitmapBytes[index + 2] + addColor.R), 255);
                sourceBitmapBytes[index + 1] = (byte)Math.Min((sourceBitmapBytes[index + 1] + addColor.G), 255);
                sourceBitmapBytes[index + 0] = (byte)Math.Min((sourceBitmapBytes[index + 0] + addColor.B), 255);
                sourceBitmapBytes[index + 3] = (byte)Math.Min((sourceBitmapBytes[index + 3] + addColor.A), 255);
            }
            pixels.UpdateFromBytes();
            target.Invalidate();
        }
    }
}
