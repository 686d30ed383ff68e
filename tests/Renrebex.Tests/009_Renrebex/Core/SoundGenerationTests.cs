using System;
using System.IO;
using System.Reflection;
using Renrebex.Core.Sound;
using Renrebex.Core.SoundProcessing;
using Renrebex.Core.Superstars;
using Xunit;

namespace Renrebex.Tests.Core
{
    public class SoundGenerationTests
    {
        static byte[] Samples(short value, int count)
        {
            var bytes = new byte[count * 2];
            for (int i = 0; i < count; i++)
            {
                BitConverter.GetBytes(value).CopyTo(bytes, i * 2);
            }
            return bytes;
        }

        [Fact]
        public void MixerSoftClipsWhereTwoBuffersOverlap()
        {
            var output = new MemoryStream();
            var mixer = new SoundMixer(output);
            mixer.Add(new ShortSampleBuffer(Samples(20000, 8), 0, 8));
            mixer.Add(new ShortSampleBuffer(Samples(20000, 8), 4, 8));
            mixer.Process();

            byte[] bytes = output.ToArray();
            Assert.Equal(12 * 2, bytes.Length);
            Func<int, short> at = i => BitConverter.ToInt16(bytes, i * 2);
            // One buffer alone passes through; where both play, 20000 + 20000 is bent to stay in
            // range instead of wrapping: 40000 - 20000 * 20000 / 32767.
            Assert.Equal(20000, at(2));
            Assert.Equal(27792, at(6));
            Assert.Equal(20000, at(10));
        }

        [Fact]
        public void SuperstarBeepIsEightShortTonesAtTheTableFrequencies()
        {
            SuperstarSound sound = SuperstarsSoundGenerator.Instance.CreateSound(0);
            var samples = (short[])typeof(SuperstarSound).GetField("soundBuffer", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(sound);

            // 44.1 kHz: each tone lasts 0.04 s (1764 samples), then 0.11 s (4851) of silence.
            const int ToneLength = 1764, Step = 1764 + 4851;
            for (int i = ToneLength; i < Step; i++)
            {
                Assert.Equal(0, samples[i]);
            }
            // Beep 0 is tones 1, 2, 5, ...: 17575 Hz, 17800 Hz, 18400 Hz (measured away from the
            // 220-sample fades).
            Assert.InRange(Frequency(samples, 220, 1544), 17575 * 0.995, 17575 * 1.005);
            Assert.InRange(Frequency(samples, Step + 220, Step + 1544), 17800 * 0.995, 17800 * 1.005);
            Assert.InRange(Frequency(samples, 2 * Step + 220, 2 * Step + 1544), 18400 * 0.995, 18400 * 1.005);
        }

        // Below half the sample rate every half period holds a sample, so sign changes count the
        // zero crossings.
        static double Frequency(short[] samples, int from, int to)
        {
            int changes = 0;
            for (int i = from + 1; i < to; i++)
            {
                if ((samples[i - 1] < 0) != (samples[i] < 0))
                {
                    changes++;
                }
            }
            return changes * 44100.0 / (2 * (to - from));
        }
    }
}
