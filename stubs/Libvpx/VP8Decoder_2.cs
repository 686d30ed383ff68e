// Stands in for the native libvpx decoder component (VP8Decoder_2). The VP8 frames of the IVF file
// it is given are decoded by P/Invoke to Debian's libvpx.so.7 (package libvpx7) and converted from
// I420 to BGRA (alpha 255) at the IVF header's width and height.
// A frame index is the file's own frame number, as the engine passes it: an animation's start frame
// (the running total of the frame counts of the index lines before it, an empty line counting 0) plus
// the frame within the animation. So an animation covers file frames [start, start + frames), and the
// starts are counted here in the order UpdateIndex is called, as the engine calls it line by line.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Libvpx
{
    public sealed class VP8Decoder_2
    {
        const string Library = "libvpx.so.7";
        // VPX_DECODER_ABI_VERSION of Debian's libvpx 1.12 headers: 3 + VPX_CODEC_ABI_VERSION (4 + VPX_IMAGE_ABI_VERSION 5).
        const int DecoderAbiVersion = 12;
        const int IvfHeaderSize = 32;
        const int IvfFrameHeaderSize = 12;

        // The leading members of vpx_image_t, as far as the planes and their strides.
        [StructLayout(LayoutKind.Sequential)]
        unsafe struct VpxImage
        {
            public int fmt, cs, range;
            public uint w, h, bit_depth, d_w, d_h, r_w, r_h, x_chroma_shift, y_chroma_shift;
            public byte* planeY, planeU, planeV, planeA;
            public int strideY, strideU, strideV, strideA;
        }

        [DllImport(Library)] static extern IntPtr vpx_codec_vp8_dx();
        [DllImport(Library)] static extern int vpx_codec_dec_init_ver(IntPtr ctx, IntPtr iface, IntPtr cfg, nint flags, int ver);
        [DllImport(Library)] static extern unsafe int vpx_codec_decode(IntPtr ctx, byte* data, uint dataSize, IntPtr userPriv, nint deadline);
        [DllImport(Library)] static extern unsafe VpxImage* vpx_codec_get_frame(IntPtr ctx, IntPtr* iter);
        [DllImport(Library)] static extern int vpx_codec_destroy(IntPtr ctx);

        byte[] vp8Data;
        byte[] pixelBuffer;
        int[] bgra32Buffer;
        byte[] bgra8x4Buffer;
        readonly Dictionary<string, uint> index = new Dictionary<string, uint>();
        readonly Dictionary<string, uint> starts = new Dictionary<string, uint>();
        uint indexedFrames;
        readonly List<int> frameOffsets = new List<int>();
        readonly List<int> frameSizes = new List<int>();
        int width;
        int height;
        // vpx_codec_ctx_t in native memory; live while ready is true.
        IntPtr ctx;
        bool ready;
        // The file frame last fed to the decoder and converted into the buffers, or -1.
        int decodedFrame = -1;

        /// <summary>
        /// Reads the frame size from the IVF header ("DKIF", width and height as little-endian
        /// 16-bit values at bytes 12 and 14), walks the frame table and opens a VP8 decoder.
        /// Returns 0, or -1 when the data is no IVF file or the decoder does not open.
        /// </summary>
        public unsafe int _initDecoder()
        {
            frameOffsets.Clear();
            frameSizes.Clear();
            decodedFrame = -1;
            if (ready)
            {
                vpx_codec_destroy(ctx);
                ready = false;
            }
            if (vp8Data == null || vp8Data.Length < IvfHeaderSize || vp8Data[0] != 'D' || vp8Data[1] != 'K' || vp8Data[2] != 'I' || vp8Data[3] != 'F')
            {
                width = 0;
                height = 0;
                return -1;
            }
            width = BitConverter.ToUInt16(vp8Data, 12);
            height = BitConverter.ToUInt16(vp8Data, 14);

            // Each frame: 4-byte size, 8-byte timestamp, then the frame data.
            for (int at = IvfHeaderSize; at + IvfFrameHeaderSize <= vp8Data.Length; )
            {
                int size = BitConverter.ToInt32(vp8Data, at);
                if (size < 0 || size > vp8Data.Length - at - IvfFrameHeaderSize)
                {
                    break;
                }
                frameOffsets.Add(at + IvfFrameHeaderSize);
                frameSizes.Add(size);
                at += IvfFrameHeaderSize + size;
            }

            if (ctx == IntPtr.Zero)
            {
                // vpx_codec_ctx_t: seven pointer-sized members (name, iface, err, err_detail, init_flags, config, priv).
                ctx = (IntPtr)NativeMemory.AllocZeroed((nuint)(7 * IntPtr.Size));
            }
            ready = vpx_codec_dec_init_ver(ctx, vpx_codec_vp8_dx(), IntPtr.Zero, 0, DecoderAbiVersion) == 0;
            return ready ? 0 : -1;
        }

        /// <summary>
        /// Decodes file frame idx, which must lie in the animation, into the BGRA8x4 buffer and the
        /// BGRA32 and pixel buffers when they exist. A frame that is not the next one is reached from
        /// the nearest keyframe at or before it. Returns 0, or -1 when the frame is outside the
        /// animation or its data does not decode; the buffers then keep what they hold.
        /// </summary>
        public unsafe int _decodeFrame(string anim, uint idx)
        {
            uint frames, start;
            if (!ready || !index.TryGetValue(anim, out frames) || !starts.TryGetValue(anim, out start)
                || idx < start || idx - start >= frames || idx >= frameSizes.Count)
            {
                return -1;
            }

            int wanted = (int)idx;
            if (wanted != decodedFrame)
            {
                int from = wanted;
                while (from >= 0 && (frameSizes[from] == 0 || (vp8Data[frameOffsets[from]] & 1) != 0))
                {
                    from--;
                }
                if (from < 0)
                {
                    return -1;
                }
                if (decodedFrame >= from && decodedFrame < wanted)
                {
                    from = decodedFrame + 1;
                }

                decodedFrame = -1;
                VpxImage* img = null;
                fixed (byte* data = vp8Data)
                {
                    for (int i = from; i <= wanted; i++)
                    {
                        if (vpx_codec_decode(ctx, data + frameOffsets[i], (uint)frameSizes[i], IntPtr.Zero, 0) != 0)
                        {
                            return -1;
                        }
                        IntPtr iter = IntPtr.Zero;
                        img = vpx_codec_get_frame(ctx, &iter);
                    }
                }
                if (img == null || img->d_w != width || img->d_h != height)
                {
                    return -1;
                }
                ToBGRA(img, FrameBuffer());
                decodedFrame = wanted;
            }

            if (bgra32Buffer != null)
            {
                Buffer.BlockCopy(bgra8x4Buffer, 0, bgra32Buffer, 0, Math.Min(bgra32Buffer.Length * 4, bgra8x4Buffer.Length));
            }
            if (pixelBuffer != null)
            {
                Buffer.BlockCopy(bgra8x4Buffer, 0, pixelBuffer, 0, Math.Min(pixelBuffer.Length, bgra8x4Buffer.Length));
            }
            return 0;
        }

        /// <summary>
        /// The BGRA8x4 buffer, made (again) when it is missing or not the size of one frame.
        /// </summary>
        byte[] FrameBuffer()
        {
            if (bgra8x4Buffer == null || bgra8x4Buffer.Length != width * height * 4)
            {
                bgra8x4Buffer = new byte[width * height * 4];
            }
            return bgra8x4Buffer;
        }

        /// <summary>
        /// I420 (BT.601, video range) to B, G, R, A bytes a pixel.
        /// </summary>
        unsafe void ToBGRA(VpxImage* img, byte[] target)
        {
            int o = 0;
            for (int y = 0; y < height; y++)
            {
                byte* lumaRow = img->planeY + y * img->strideY;
                byte* uRow = img->planeU + (y >> (int)img->y_chroma_shift) * img->strideU;
                byte* vRow = img->planeV + (y >> (int)img->y_chroma_shift) * img->strideV;
                for (int x = 0; x < width; x++)
                {
                    int c = 298 * (lumaRow[x] - 16) + 128;
                    int d = uRow[x >> (int)img->x_chroma_shift] - 128;
                    int e = vRow[x >> (int)img->x_chroma_shift] - 128;
                    target[o++] = Clip((c + 516 * d) >> 8);
                    target[o++] = Clip((c - 100 * d - 208 * e) >> 8);
                    target[o++] = Clip((c + 409 * e) >> 8);
                    target[o++] = 255;
                }
            }
        }

        static byte Clip(int value)
        {
            return (byte)(value < 0 ? 0 : value > 255 ? 255 : value);
        }

        public void _setPixelBuffer(byte[] buffer)
        {
            pixelBuffer = buffer;
        }

        public void _decodeAndUpdateBGRA32Buffer(string anim, uint idx, int[] buffer)
        {
            if (_decodeFrame(anim, idx) == 0)
            {
                _updateBGRA32Buffer(buffer);
            }
        }

        public void _decodeAndUpdateBGRA32Buffer(string anim, uint idx, byte[] buffer)
        {
            if (_decodeFrame(anim, idx) == 0)
            {
                _updateBGRA8x4Buffer(buffer);
            }
        }

        /// <summary>
        /// Decodes the frame and hands back the four-bytes-a-pixel frame buffer; when the frame does
        /// not decode, the buffer holds the last frame that did (zeros before any).
        /// </summary>
        public byte[] _decodeAndUpdateBGRA8x4Buffer(string anim, uint idx)
        {
            _decodeFrame(anim, idx);
            return FrameBuffer();
        }

        /// <summary>
        /// Copies the current frame into the caller's buffer.
        /// </summary>
        public void _updateBGRA32Buffer(int[] buffer)
        {
            if (bgra8x4Buffer != null)
            {
                Buffer.BlockCopy(bgra8x4Buffer, 0, buffer, 0, Math.Min(buffer.Length * 4, bgra8x4Buffer.Length));
            }
        }

        public void _updateBGRA8x4Buffer(byte[] buffer)
        {
            if (bgra8x4Buffer != null)
            {
                Array.Copy(bgra8x4Buffer, buffer, Math.Min(buffer.Length, bgra8x4Buffer.Length));
            }
        }

        public void _createPixelBuffer(uint size)
        {
            pixelBuffer = new byte[size];
        }

        public byte[] _getPixelBuffer()
        {
            return pixelBuffer;
        }

        public void _setPixelBufferSize(uint size)
        {
            Array.Resize(ref pixelBuffer, (int)size);
        }

        public void _createBGRA32Buffer(uint size)
        {
            bgra32Buffer = new int[size];
        }

        public int[] _getBGRA32Buffer()
        {
            return bgra32Buffer;
        }

        public void _createBGRA8x4Buffer(uint size)
        {
            bgra8x4Buffer = new byte[size];
            decodedFrame = -1;
        }

        public byte[] _getBGRA8x4Buffer()
        {
            return bgra8x4Buffer;
        }

        public int _getImageWidth()
        {
            return width;
        }

        public int _getImageHeight()
        {
            return height;
        }

        /// <summary>
        /// Stores the frame count under the animation name, starting where the animations indexed
        /// before it end; a repeated name replaces it.
        /// </summary>
        public void _updateIndex(string anim, uint nFrames)
        {
            index[anim] = nFrames;
            starts[anim] = indexedFrames;
            indexedFrames += nFrames;
        }

        public int _getNumFrames(string anim)
        {
            uint frames;
            return index.TryGetValue(anim, out frames) ? (int)frames : 0;
        }

        /// <summary>
        /// New data starts a new index: the animations indexed after it start at file frame 0.
        /// </summary>
        public void _setVP8Data(byte[] data)
        {
            vp8Data = data;
            index.Clear();
            starts.Clear();
            indexedFrames = 0;
        }
    }
}
