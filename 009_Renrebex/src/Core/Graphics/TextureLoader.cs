/*
 * Loads image files from disk into SharpDX Toolkit textures through Windows Imaging Component.
 * LoadFromFile strips one leading slash and decodes the first frame into 32-bit premultiplied RGBA
 * via LoadBitmap. It then copies those pixels into an immutable Direct3D 11 shader-resource
 * texture and wraps that texture as a Toolkit Texture2D on the same device. A single
 * ImagingFactory2 is shared by every load until Dispose releases it.
 */
using SharpDX.Direct3D11;
using SharpDX.Toolkit.Graphics;
using SharpDX.WIC;
using System;
using SharpDX;

namespace Renrebex.Core.Graphics
{
    public class TextureLoader
    {
        private SharpDX.Toolkit.Graphics.GraphicsDevice graphicsDevice;
        private ImagingFactory2 factory = new ImagingFactory2();

        public TextureLoader(SharpDX.Toolkit.Graphics.GraphicsDevice device)
        {
            this.graphicsDevice = device;

        }

        private BitmapSource LoadBitmap(ImagingFactory2 factory, string filename)
        {
            var bitmapDecoder = new BitmapDecoder(factory, filename, DecodeOptions.CacheOnDemand);

            var formatConverter = new FormatConverter(factory);
            // Only frame 0 is converted, so any further frames in the file are ignored.
            formatConverter.Initialize(bitmapDecoder.GetFrame(0), SharpDX.WIC.PixelFormat.Format32bppPRGBA);

            bitmapDecoder.Dispose();

            // Returns the WIC bitmap instance
            return formatConverter;
        }

        private static SharpDX.Direct3D11.Texture2D CreateTexture2DFromBitmap(SharpDX.Direct3D11.Device device, BitmapSource bitmapSource)
        {
            // Allocate DataStream to receive the WIC image pixels
            int stride = bitmapSource.Size.Width * 4;
            SharpDX.Direct3D11.Texture2D tex;
            // Rows are four bytes per pixel. A 100x50 image therefore has 400-byte rows and needs
            // a 20000-byte buffer.
            using (var buffer = new SharpDX.DataStream(bitmapSource.Size.Height * stride, true, true))
            {
                // Copy the content of the WIC to the buffer
                bitmapSource.CopyPixels(stride, buffer);


                // The pixels are supplied at creation because an Immutable texture cannot be
                // written afterwards. R8G8B8A8 matches the byte order produced by the converter.
                tex = new SharpDX.Direct3D11.Texture2D(device, new Texture2DDescription()
                {
                    Width = bitmapSource.Size.Width,
                    Height = bitmapSource.Size.Height,
                    ArraySize = 1,
                    BindFlags = SharpDX.Direct3D11.BindFlags.ShaderResource,
                    Usage = ResourceUsage.Immutable,
                    CpuAccessFlags = SharpDX.Direct3D11.CpuAccessFlags.None,
                    Format = SharpDX.DXGI.Format.R8G8B8A8_UNorm,
                    MipLevels = 1,
                    OptionFlags = ResourceOptionFlags.None,
                    SampleDescription = new SharpDX.DXGI.SampleDescription(1, 0),
                }, new SharpDX.DataRectangle(buffer.DataPointer, stride));

            }

            return tex;
        }
        public SharpDX.Toolkit.Graphics.Texture2D LoadFromFile(string fileName)
        {
            // A null name yields null instead of a texture.
            if (fileName == null) return null;

            // Only one leading separator is removed, so "/img/a.png" becomes "img/a.png", which is
            // resolved relative to the working directory.
            if (fileName.StartsWith("/") || fileName.StartsWith("\\"))
                fileName = fileName.Substring(1);
            var bitmap = LoadBitmap(factory, fileName);
            var tex = CreateTexture2DFromBitmap(graphicsDevice, bitmap);

            // The WIC bitmap is no longer needed once its pixels are in the GPU texture.
            bitmap.Dispose();

            return SharpDX.Toolkit.Graphics.Texture2D.New(graphicsDevice, tex);
        }

        /// <summary>
        /// Releases the shared factory and drops the device reference. A second call finds the
        /// factory null and does nothing.
        /// </summary>
        public void Dispose()
        {
            if (factory != null)
            {
                factory.Dispose();
                factory = null;
            }
            this.graphicsDevice = null;

        }
    }


}
