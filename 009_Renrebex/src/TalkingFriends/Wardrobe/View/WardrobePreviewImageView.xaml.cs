using System;
using System.Runtime.InteropServices.WindowsRuntime;
using Renrebex.WinUtils.Log;
using Windows.Graphics.Imaging;
using Windows.Storage.Streams;
using Windows.UI.Xaml.Controls;
using Windows.UI.Xaml.Media.Imaging;

namespace Renrebex.TalkingFriends.Wardrobe.View
{
    /// <summary>
    /// An add-on preview image with its title written over it.
    /// </summary>
    public sealed partial class WardrobePreviewImageView : UserControl
    {
        private const string TAG = "WardrobePreviewImageView";

        public WardrobePreviewImageView()
        {
            this.InitializeComponent();
        }

        public void SetText(string text)
        {
            previewText.Text = text;
        }

        public void SetImage(BitmapImage image)
        {
            previewImage.Source = image;
        }

        /// <summary>
        /// Returns the image with the current title over it, as this view draws them. The bitmap
        /// is returned at once and gets its pixels when the view has been rendered.
        /// </summary>
        public BitmapImage GetComposedImage(BitmapImage image)
        {
            SetImage(image);
            var composedImage = new BitmapImage();
            ComposeAsync(composedImage);
            return composedImage;
        }

        private async void ComposeAsync(BitmapImage composedImage)
        {
            try
            {
                var renderTarget = new RenderTargetBitmap();
                await renderTarget.RenderAsync(Root);
                IBuffer pixels = await renderTarget.GetPixelsAsync();
                using (var stream = new InMemoryRandomAccessStream())
                {
                    var encoder = await BitmapEncoder.CreateAsync(BitmapEncoder.PngEncoderId, stream);
                    encoder.SetPixelData(BitmapPixelFormat.Bgra8, BitmapAlphaMode.Premultiplied,
                        (uint)renderTarget.PixelWidth, (uint)renderTarget.PixelHeight, 96, 96, pixels.ToArray());
                    await encoder.FlushAsync();
                    stream.Seek(0);
                    await composedImage.SetSourceAsync(stream);
                }
            }
            catch (Exception e)
            {
                Logger.ErrorT(TAG, e, "Error composing the preview image");
            }
        }
    }
}
