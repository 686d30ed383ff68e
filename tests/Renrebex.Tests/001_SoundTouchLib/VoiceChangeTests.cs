/*
 * Checks that SoundTouch shifts pitch by the set number of semitones. A one-second 440 Hz sine at
 * 48 kHz goes through ProcessSound, and the output's frequency is measured by counting rising zero
 * crossings in its middle half. InitSoundTouch must run before the first Process, and SetPitch
 * then changes the shift for the next call on the same instance.
 */
using System;
using SoundTouchLib;
using Xunit;

namespace Renrebex.Tests.VoiceChange
{
    // SoundTouch drives one shared native instance: tests that use it join this collection.
    [Collection("SoundTouch")]
    public class VoiceChangeTests
    {
        const int SampleRate = 48000;
        const double ToneHz = 440;

        static float[] Tone()
        {
            var samples = new float[SampleRate];
            for (int i = 0; i < samples.Length; i++)
            {
                samples[i] = 0.5f * (float)Math.Sin(2 * Math.PI * ToneHz * i / SampleRate);
            }
            return samples;
        }

        static double Process()
        {
            float[] input = Tone();
            var output = new float[input.Length * 2];
            int count;
            SoundTouch.ProcessSound(input, 0, input.Length, output, 0, output.Length, out count, true);
            Assert.InRange(count, input.Length * 9 / 10, output.Length);

            // Rising zero crossings over the middle half of the output.
            int from = count / 4, to = count * 3 / 4, crossings = 0;
            for (int i = from + 1; i < to; i++)
            {
                if (output[i - 1] < 0 && output[i] >= 0)
                {
                    crossings++;
                }
            }
            // Crossings per sample times the rate gives hertz: with a 48,000-sample output, about
            // 262 crossings over the 24,000 middle samples give 524 Hz, inside 2% of the 523.25 Hz
            // expected for 3 semitones.
            return crossings * (double)SampleRate / (to - from);
        }

        [Fact]
        public void ToneComesOutRaisedBySetSemitones()
        {
            SoundTouch.InitSoundTouch(0f, 3f, 0f, SampleRate);
            Assert.InRange(Process(), ToneHz * Math.Pow(2, 3 / 12.0) * 0.98, ToneHz * Math.Pow(2, 3 / 12.0) * 1.02);

            SoundTouch.SetPitch(7f);
            Assert.InRange(Process(), ToneHz * Math.Pow(2, 7 / 12.0) * 0.98, ToneHz * Math.Pow(2, 7 / 12.0) * 1.02);
        }
    }
}
