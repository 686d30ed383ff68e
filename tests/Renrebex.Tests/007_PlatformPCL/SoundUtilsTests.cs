using PlatformPCL.Sound;
using Xunit;

namespace Renrebex.Tests.Pcl
{
    public class SoundUtilsTests
    {
        [Fact]
        public void BytesBecomeFloatsAsLittleEndianShorts()
        {
            // -32768, 32767, 1, 0 and a lone trailing byte that fills the low half of one more sample.
            byte[] bytes = { 0x00, 0x80, 0xFF, 0x7F, 0x01, 0x00, 0x00, 0x00, 0x40 };

            float[] floats = bytes.ToFloatData();

            Assert.Equal(new[] { -1f, 32767 / 32768f, 1 / 32768f, 0f, 64 / 32768f }, floats);
        }

        [Fact]
        public void FloatsBecomeRoundedLittleEndianShorts()
        {
            // A full-scale 1.0 is clipped to 32767 rather than wrapping to -32768.
            float[] floats = { -1f, 32767 / 32768f, 0.5f, -0.25f, 0.4f / 32768f, 0f, 1f };

            byte[] bytes = floats.ToByteData();

            Assert.Equal(new byte[] { 0x00, 0x80, 0xFF, 0x7F, 0x00, 0x40, 0x00, 0xE0, 0x00, 0x00, 0x00, 0x00, 0xFF, 0x7F }, bytes);
            Assert.Equal(floats[..4], bytes.ToFloatData()[..4]);
        }
    }
}
