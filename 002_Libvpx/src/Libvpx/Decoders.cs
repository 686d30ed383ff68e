/*
 * Holds one VP8Decoder, built by the static constructor before first use.
 */
namespace Libvpx {
public static class Decoders {
    public static VP8Decoder VP8Decoder {get; private set;}

    static Decoders () {
        VP8Decoder = new VP8Decoder();
    }
}
}
