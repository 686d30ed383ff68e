using System;
using System.IO;
using System.Linq;
using Libvpx;
using Xunit;

namespace Renrebex.Tests.AnimationFrames
{
    // Decoders.VP8Decoder is one shared decoder: its tests stay in this class, which runs them in turn.
    public class VP8DecoderTests
    {
        // TwoColours.ivf: 16x16, four VP8 frames, keyframes at 0 and 2; frames 0-1 are RGB (200, 60, 40),
        // frames 2-3 RGB (40, 120, 220). Made once from four flat I420 frames, (Y, U, V) = (102, 98, 191)
        // twice then (108, 184, 86) twice, with Debian's vpxenc 1.12:
        // vpxenc --codec=vp8 --ivf --i420 -w 16 -h 16 --fps=10/1 --lag-in-frames=0 --auto-alt-ref=0
        //        --kf-max-dist=2 --min-q=0 --max-q=0 -o TwoColours.ivf frames.yuv
        static void AssertColour(byte[] bgra, int r, int g, int b)
        {
            Assert.Equal(16 * 16 * 4, bgra.Length);
            for (int i = 0; i < bgra.Length; i += 4)
            {
                Assert.InRange(bgra[i], b - 4, b + 4);
                Assert.InRange(bgra[i + 1], g - 4, g + 4);
                Assert.InRange(bgra[i + 2], r - 4, r + 4);
                Assert.Equal(255, bgra[i + 3]);
            }
        }

        [Fact]
        public void IndexedFramesDecodeToTheirColours()
        {
            var decoder = Decoders.VP8Decoder;
            decoder.SetVP8Data(File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "002_Libvpx", "TwoColours.ivf")));
            // As the engine indexes "warm:2", an empty line and "cool:2"; it asks for start frame + frame.
            decoder.UpdateIndex("warm", 2);
            decoder.UpdateIndex("", 0);
            decoder.UpdateIndex("cool", 2);
            Assert.Equal(0, decoder.InitDecoder());

            AssertColour(decoder.DecodeFrameAndGetBGRA8x4Buffer("cool", 3), 40, 120, 220);
            AssertColour(decoder.DecodeFrameAndGetBGRA8x4Buffer("warm", 1), 200, 60, 40);
            var buffer = new byte[16 * 16 * 4];
            decoder.DecodeFrameAndUpdateBGRA32Buffer("cool", 2, buffer);
            AssertColour(buffer, 40, 120, 220);
            AssertColour(decoder.DecodeFrameAndGetBGRA8x4Buffer("warm", 0), 200, 60, 40);

            Assert.Equal(-1, decoder.DecodeFrame("warm", 2));
        }

        [Fact]
        public void ShippedAnimationsDecodeAtTheHeaderSize()
        {
            string root = AppContext.BaseDirectory;
            while (root != null && !File.Exists(Path.Combine(root, "Renrebex.sln")))
            {
                root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
            }
            string videos = Path.Combine(root ?? "", "010_RenrebexGameClient", "Assets", "Videos");
            if (root == null || !File.Exists(Path.Combine(videos, "animations.ivf")))
            {
                return;
            }

            byte[] ivf = File.ReadAllBytes(Path.Combine(videos, "animations.ivf"));
            string[] first = File.ReadLines(Path.Combine(videos, "animations.txt")).First(l => l.Length > 0).Split(':');
            var decoder = Decoders.VP8Decoder;
            decoder.SetVP8Data(ivf);
            decoder.UpdateIndex(first[0], uint.Parse(first[1]));
            Assert.Equal(0, decoder.InitDecoder());

            Assert.Equal(0, decoder.DecodeFrame(first[0], 0));
            Assert.Equal(BitConverter.ToUInt16(ivf, 12) * BitConverter.ToUInt16(ivf, 14) * 4, decoder.GetBGRA8x4Buffer().Length);
        }
    }
}
