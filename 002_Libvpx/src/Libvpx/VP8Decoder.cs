/*
 * Exposes VP8 frame decoding, frame counts, image size and pixel buffers over one VP8Decoder_2
 * instance. Each public method passes its arguments unchanged to one member of that instance and
 * returns its result unchecked. Calls through one VP8Decoder thus all act on the same instance.
 */
namespace Libvpx {
using System;
using Windows.Storage;
using Windows.UI.Xaml.Media.Imaging;

public class VP8Decoder {
    /// <summary>
    /// Decoders.VP8Decoder shares one such object with every caller using that property.
    /// </summary>
    VP8Decoder_2 nativeWrapper = new VP8Decoder_2();

    public int InitDecoder () {
        return nativeWrapper._initDecoder();
    }

    /// <summary>
    /// The wrapper's int comes back as is; nothing here turns it into an exception.
    /// </summary>
    public int DecodeFrame (String anim, uint idx) {
        return nativeWrapper._decodeFrame(anim, idx);
    }

    public void SetPixelBuffer (byte[] buffer) {
        nativeWrapper._setPixelBuffer(buffer);
    }

    /// <summary>
    /// This and the next overload differ only in buffer element type, int[] or byte[]; C# picks one
    /// by the argument passed.
    /// </summary>
    public void DecodeFrameAndUpdateBGRA32Buffer (String anim, uint idx, int[] buffer) {
        nativeWrapper._decodeAndUpdateBGRA32Buffer(anim, idx, buffer);
    }

    public void DecodeFrameAndUpdateBGRA32Buffer (String anim, uint idx, byte[] buffer) {
        nativeWrapper._decodeAndUpdateBGRA32Buffer(anim, idx, buffer);
    }

    /// <summary>
    /// Takes no buffer; returns whatever array the wrapper call gives back.
    /// </summary>
    public byte[] DecodeFrameAndGetBGRA8x4Buffer (String anim, uint idx) {
        return nativeWrapper._decodeAndUpdateBGRA8x4Buffer(anim, idx);
    }

    public void UpdateBGRA32Buffer (int[] buffer) {
        nativeWrapper._updateBGRA32Buffer(buffer);
    }

    public void UpdateBGRA8x4Buffer (byte[] buffer) {
        nativeWrapper._updateBGRA8x4Buffer(buffer);
    }

    public void CreatePixelBuffer (uint size) {
        nativeWrapper._createPixelBuffer(size);
    }

    public byte[] GetPixelBuffer () {
        return nativeWrapper._getPixelBuffer();
    }

    public void SetPixelBufferSize (uint size) {
        nativeWrapper._setPixelBufferSize(size);
    }

    public void CreateBGRA32Buffer (uint size) {
        nativeWrapper._createBGRA32Buffer(size);
    }

    public int[] GetBGRA32Buffer () {
        return nativeWrapper._getBGRA32Buffer();
    }

    public void CreateBGRA8x4Buffer (uint size) {
        nativeWrapper._createBGRA8x4Buffer(size);
    }

    public byte[] GetBGRA8x4Buffer () {
        return nativeWrapper._getBGRA8x4Buffer();
    }

    public int GetImageWidth () {
        return nativeWrapper._getImageWidth();
    }

    public int GetImageHeight () {
        return nativeWrapper._getImageHeight();
    }

    /// <summary>
    /// Neither anim nor nFrames is checked here before the wrapper sees them.
    /// </summary>
    public void UpdateIndex (String anim, uint nFrames) {
        nativeWrapper._updateIndex(anim, nFrames);
    }

    public int GetNumFrames (String anim) {
        return nativeWrapper._getNumFrames(anim);
    }

    public void SetVP8Data (byte[] byteArray) {
        nativeWrapper._setVP8Data(byteArray);
    }
}
}
