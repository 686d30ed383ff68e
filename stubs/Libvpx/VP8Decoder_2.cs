// Stands in for the native libvpx decoder component (VP8Decoder_2). It keeps the data, the
// animation index and the buffers it is given, and reads the frame size from the IVF file
// header; it decodes no frame, so frame buffers keep whatever they hold.
using System;
using System.Collections.Generic;

namespace Libvpx
{
    public sealed class VP8Decoder_2
    {
        byte[] vp8Data;
        byte[] pixelBuffer;
        int[] bgra32Buffer;
        byte[] bgra8x4Buffer;
        readonly Dictionary<string, uint> index = new Dictionary<string, uint>();
        int width;
        int height;

        /// <summary>
        /// Reads the frame size from the IVF header ("DKIF", width and height as little-endian
        /// 16-bit values at bytes 12 and 14). Returns 0, or -1 when the data is no IVF file.
        /// </summary>
        public int _initDecoder()
        {
            if (vp8Data == null || vp8Data.Length < 32 || vp8Data[0] != 'D' || vp8Data[1] != 'K' || vp8Data[2] != 'I' || vp8Data[3] != 'F')
            {
                width = 0;
                height = 0;
                return -1;
            }
            width = BitConverter.ToUInt16(vp8Data, 12);
            height = BitConverter.ToUInt16(vp8Data, 14);
            return 0;
        }

        /// <summary>
        /// Returns 0 when the animation holds that frame, -1 otherwise.
        /// </summary>
        public int _decodeFrame(string anim, uint idx)
        {
            uint frames;
            return index.TryGetValue(anim, out frames) && idx < frames ? 0 : -1;
        }

        public void _setPixelBuffer(byte[] buffer)
        {
            pixelBuffer = buffer;
        }

        public void _decodeAndUpdateBGRA32Buffer(string anim, uint idx, int[] buffer)
        {
            _updateBGRA32Buffer(buffer);
        }

        public void _decodeAndUpdateBGRA32Buffer(string anim, uint idx, byte[] buffer)
        {
            if (bgra32Buffer != null)
            {
                Buffer.BlockCopy(bgra32Buffer, 0, buffer, 0, Math.Min(buffer.Length, bgra32Buffer.Length * 4));
            }
        }

        /// <summary>
        /// Hands back the four-bytes-a-pixel frame buffer, made to the size of the BGRA32 buffer
        /// when none was created.
        /// </summary>
        public byte[] _decodeAndUpdateBGRA8x4Buffer(string anim, uint idx)
        {
            if (bgra8x4Buffer == null)
            {
                bgra8x4Buffer = new byte[(bgra32Buffer != null ? bgra32Buffer.Length : width * height) * 4];
            }
            return bgra8x4Buffer;
        }

        /// <summary>
        /// Copies the current frame into the caller's buffer.
        /// </summary>
        public void _updateBGRA32Buffer(int[] buffer)
        {
            if (bgra32Buffer != null)
            {
                Array.Copy(bgra32Buffer, buffer, Math.Min(buffer.Length, bgra32Buffer.Length));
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
        /// Stores the frame count under the animation name; a repeated name replaces it.
        /// </summary>
        public void _updateIndex(string anim, uint nFrames)
        {
            index[anim] = nFrames;
        }

        public int _getNumFrames(string anim)
        {
            uint frames;
            return index.TryGetValue(anim, out frames) ? (int)frames : 0;
        }

        public void _setVP8Data(byte[] data)
        {
            vp8Data = data;
        }
    }
}
