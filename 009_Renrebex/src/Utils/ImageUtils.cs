/*
 * Decodes package or file images into bitmaps and memoizes them in four separate caches. The
 * caches hold plain bitmaps, tinted bitmaps, nine-patches and BitmapImages. Every cached getter
 * looks up its key under the cache's lock and builds the value outside the lock on a miss. It then
 * stores the value, so a slow decode never blocks other lookups. Loading goes OpenAsync, then
 * DecodeAsync, then ToWriteableBitmap, and the synchronous and asynchronous getters differ only in
 * how they wait for the decode. ClearImageCache drops entries so the next request loads again.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices.WindowsRuntime;
using System.Threading.Tasks;
using Windows.Graphics.Imaging;
using Windows.Storage;
using Windows.Storage.Streams;
using Windows.UI;
using Windows.UI.Xaml.Media.Imaging;
using Renrebex.UI;

namespace Renrebex.Utils
{
    /// <summary>
    /// Loads package images as bitmaps and keeps the ones asked for through the cached methods:
    /// decoded bitmaps, tinted bitmaps, nine-patches and bitmap images, each in its own cache.
    /// A default (all zero) tint colour means no tint.
    /// </summary>
    public static class ImageUtils
    {
        private static readonly Dictionary<Uri, BitmapImage> bitmapImageCache = new Dictionary<Uri, BitmapImage>();
        private static readonly Dictionary<Uri, WriteableBitmap> writeableBitmapCache = new Dictionary<Uri, WriteableBitmap>();
        /// <summary>
        /// Keyed by URI string plus tint, so one file used with two tints gives two nine-patches.
        /// </summary>
        private static readonly Dictionary<NinePatchInfo, NinePatch> ninePatchCache = new Dictionary<NinePatchInfo, NinePatch>();
        /// <summary>
        /// Uses the same key type as ninePatchCache but is a separate dictionary, so a plain tinted
        /// bitmap and a nine-patch for the same file and tint never replace each other.
        /// </summary>
        private static readonly Dictionary<NinePatchInfo, WriteableBitmap> tintedBitmapCache = new Dictionary<NinePatchInfo, WriteableBitmap>();

        /// <summary>
        /// Raw decoded result: Pixels holds Width×Height×4 bytes, for example 32 bytes for a 4×2
        /// image.
        /// </summary>
        private class DecodedImage
        {
            public int Width;
            public int Height;
            public byte[] Pixels;
        }

        /// <summary>
        /// Absolute file URIs are opened from their local path, and every other URI is resolved as
        /// an application URI. ConfigureAwait(false) keeps continuations off the caller's context.
        /// </summary>
        private static async Task<IRandomAccessStream> OpenAsync(Uri uri)
        {
            StorageFile file = uri.IsAbsoluteUri && uri.IsFile
                ? await StorageFile.GetFileFromPathAsync(uri.LocalPath).AsTask().ConfigureAwait(false)
                : await StorageFile.GetFileFromApplicationUriAsync(uri.GetContentUri()).AsTask().ConfigureAwait(false);
            return await file.OpenReadAsync().AsTask().ConfigureAwait(false);
        }

        private static async Task<DecodedImage> DecodeAsync(Uri uri)
        {
            using (IRandomAccessStream stream = await OpenAsync(uri).ConfigureAwait(false))
            {
                BitmapDecoder decoder = await BitmapDecoder.CreateAsync(stream).AsTask().ConfigureAwait(false);
                // Bgra8 with premultiplied alpha is the layout a WriteableBitmap pixel buffer
                // uses, so the bytes can be copied without conversion. EXIF orientation is ignored
                // so the stored width and height match the buffer.
                PixelDataProvider pixelData = await decoder.GetPixelDataAsync(BitmapPixelFormat.Bgra8, BitmapAlphaMode.Premultiplied,
                    new BitmapTransform(), ExifOrientationMode.IgnoreExifOrientation, ColorManagementMode.DoNotColorManage).AsTask().ConfigureAwait(false);
                return new DecodedImage { Width = (int)decoder.PixelWidth, Height = (int)decoder.PixelHeight, Pixels = pixelData.DetachPixelData() };
            }
        }

        /// <summary>
        /// Copies the decoded bytes into the bitmap's buffer, and Invalidate makes the new pixels
        /// get drawn.
        /// </summary>
        private static WriteableBitmap ToWriteableBitmap(DecodedImage image)
        {
            var bitmap = new WriteableBitmap(image.Width, image.Height);
            image.Pixels.CopyTo(bitmap.PixelBuffer);
            bitmap.Invalidate();
            return bitmap;
        }

        /// <summary>
        /// Decodes the image into a new bitmap; blocks the calling thread until the file is read.
        /// </summary>
        public static WriteableBitmap GetWriteableBitmap(Uri uri)
        {
            // Blocking is possible because every await inside DecodeAsync uses
            // ConfigureAwait(false), so no continuation waits for the blocked thread.
            return ToWriteableBitmap(DecodeAsync(uri).GetAwaiter().GetResult());
        }

        public static async Task<WriteableBitmap> GetWriteableBitmapAsync(Uri uri)
        {
            // This await keeps the caller's context, so the WriteableBitmap is built there and not
            // on a pool thread.
            return ToWriteableBitmap(await DecodeAsync(uri));
        }

        /// <summary>
        /// The cached value for the key, or a new one from create, stored in the cache.
        /// </summary>
        private static V GetCached<K, V>(Dictionary<K, V> cache, K key, Func<V> create)
        {
            V value;
            lock (cache)
            {
                if (cache.TryGetValue(key, out value))
                {
                    return value;
                }
            }
            // Concurrent misses for the same key each run create. The later store wins, but each
            // caller gets the value it created.
            value = create();
            lock (cache)
            {
                cache[key] = value;
            }
            return value;
        }

        public static WriteableBitmap GetCachedWriteableBitmap(Uri uri)
        {
            return GetCached(writeableBitmapCache, uri, () => GetWriteableBitmap(uri));
        }

        /// <summary>
        /// A tinted copy of the image, cached by URI and tint colour.
        /// </summary>
        public static WriteableBitmap GetCachedWriteableBitmap(Uri uri, Color tintColor)
        {
            var key = new NinePatchInfo { Filename = uri.ToString(), TintColor = tintColor };
            return GetCached(tintedBitmapCache, key, () =>
            {
                WriteableBitmap bitmap = GetWriteableBitmap(uri);
                if (tintColor != default(Color))
                {
                    bitmap.Tint(tintColor);
                }
                return bitmap;
            });
        }

        /// <summary>
        /// The image's nine-patch (markers parsed, border cropped, tint applied), cached by URI and
        /// tint colour.
        /// </summary>
        public static NinePatch GetNinePatchBitmap(Uri uri, Color tintColor)
        {
            var key = new NinePatchInfo { Filename = uri.ToString(), TintColor = tintColor };
            return GetCached(ninePatchCache, key, () =>
            {
                // The tint is applied once, before the nine-patch enters the cache, so cached
                // entries are already tinted.
                NinePatch ninePatch = new NinePatch(uri);
                if (tintColor != default(Color))
                {
                    ninePatch.Bitmap.Tint(tintColor);
                }
                return ninePatch;
            });
        }

        /// <summary>
        /// A bitmap image already loaded from the file, cached by URI.
        /// </summary>
        public static async Task<BitmapImage> GetBitmapImageAsync(Uri uri)
        {
            BitmapImage bitmapImage;
            // Uses the same lookup, create and store pattern as GetCached but by hand, because C#
            // does not allow an await inside a lock.
            lock (bitmapImageCache)
            {
                if (bitmapImageCache.TryGetValue(uri, out bitmapImage))
                {
                    return bitmapImage;
                }
            }
            bitmapImage = new BitmapImage();
            // The image is decoded into the BitmapImage before the stream is disposed, so a cached
            // entry never depends on an open file.
            using (IRandomAccessStream stream = await OpenAsync(uri))
            {
                await bitmapImage.SetSourceAsync(stream);
            }
            lock (bitmapImageCache)
            {
                bitmapImageCache[uri] = bitmapImage;
            }
            return bitmapImage;
        }

        /// <summary>
        /// Each flag clears its own cache under that cache's lock. Bitmaps already handed out
        /// remain with their holders, and later requests load from the file again.
        /// </summary>
        public static void ClearImageCache(bool bitmapImages, bool writeableBitmaps, bool ninePatches, bool tintedBitmaps)
        {
            if (bitmapImages)
            {
                lock (bitmapImageCache) { bitmapImageCache.Clear(); }
            }
            if (writeableBitmaps)
            {
                lock (writeableBitmapCache) { writeableBitmapCache.Clear(); }
            }
            if (ninePatches)
            {
                lock (ninePatchCache) { ninePatchCache.Clear(); }
            }
            if (tintedBitmaps)
            {
                lock (tintedBitmapCache) { tintedBitmapCache.Clear(); }
            }
        }
    }
}
