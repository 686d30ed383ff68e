/*
 * Feeds SoundProcessor buffers of low noise and sine tones at 48 kHz. It checks that the processor
 * notices speech, stops recording after enough silence, and reads back a clip shifted by the
 * configured or corrected semitones. It also checks for one mouth amplitude per rendered frame.
 * PitchCorrection is also checked directly on low and high tones. Frequencies are measured by
 * counting upward zero crossings, and EngineWithFps replaces the engine so the processor reads a
 * frame rate of 30.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Renrebex.Core;
using Renrebex.Core.SoundProcessing;
using Renrebex.WinUtils;
using Xunit;

namespace Renrebex.Tests.Core
{
    // These tests use the one shared SoundTouch instance and put their own settings store in
    // place, so they run while no other test does.
    [CollectionDefinition("Talk", DisableParallelization = true)]
    public class TalkCollection
    {
    }

    [Collection("Talk")]
    public class TalkTests
    {
        const int SampleRate = 48000;
        const int BufferLength = 4800; // 0.1 s

        /// <summary>
        /// Gives 0.1 s of uniform noise within ±300, far below the tones' amplitude of 10000, so it
        /// does not count as sound. Callers pass a seeded Random so runs repeat exactly.
        /// </summary>
        static short[] Noise(Random random)
        {
            var samples = new short[BufferLength];
            for (int i = 0; i < samples.Length; i++)
            {
                samples[i] = (short)random.Next(-300, 301);
            }
            return samples;
        }

        /// <summary>
        /// start continues the phase from earlier buffers, so calls with start = i * BufferLength
        /// join into one unbroken sine.
        /// </summary>
        static short[] Tone(double hz, int length, int start = 0)
        {
            var samples = new short[length];
            for (int i = 0; i < samples.Length; i++)
            {
                samples[i] = (short)(10000 * Math.Sin(2 * Math.PI * hz * (start + i) / SampleRate));
            }
            return samples;
        }

        /// <summary>
        /// Counts negative-to-non-negative steps, one per period, then divides by the span's length
        /// in seconds. For example, 200 Hz over 24000 samples (0.5 s) gives about 100 crossings,
        /// and 100 * 48000 / 24000 = 200.
        /// </summary>
        static double Frequency(short[] samples, int from, int to)
        {
            int crossings = 0;
            for (int i = from + 1; i < to; i++)
            {
                if (samples[i - 1] < 0 && samples[i] >= 0)
                {
                    crossings++;
                }
            }
            return crossings * (double)SampleRate / (to - from);
        }

        [Fact]
        public void SpeechOverNoiseIsCapturedUntilSilenceAndComesBackPitchShifted()
        {
            // The processor reads the frame rate from the engine and the listening setting from
            // the settings store.
            StorageManager.Current = new TestStorage();
            Engine.Instance = EngineWithFps.Create(30);
            // 6 semitones up, no rate or tempo change.
            var processor = new SoundProcessor(new SoundProcessingSettings(6, 0f, 0f), 15, 0.4f, 3.0f, SampleRate, true);
            var random = new Random(1);

            for (int i = 0; i < 4; i++)
            {
                processor.AddData(Noise(random));
            }
            // Four buffers of noise alone do not count as sound.
            Assert.False(processor.DidDetectSound);

            for (int i = 0; i < 5; i++)
            {
                processor.AddData(Tone(200, BufferLength, i * BufferLength));
            }
            Assert.True(processor.DidDetectSound);
            Assert.False(processor.ShouldStopRecording);

            // 0.4 s of silence ends the recording: not after 0.3 s, but after the fourth buffer.
            for (int i = 0; i < 3; i++)
            {
                processor.AddData(Noise(random));
            }
            Assert.False(processor.ShouldStopRecording);
            processor.AddData(Noise(random));
            Assert.True(processor.ShouldStopRecording);

            // The clip ends with the last speech buffer; the voice is 2^(6/12) higher.
            short[] clip = processor.Read();
            // Five tone buffers make 24000 samples. The bounds allow 10% either way, from 21600 to
            // 26400, so the trailing silence is not expected in the clip.
            Assert.InRange(clip.Length, 5 * BufferLength * 9 / 10, 5 * BufferLength * 11 / 10);
            // 2^(6/12) is about 1.414, so 200 Hz should read back near 283 Hz, checked within 3%.
            double expected = 200 * Math.Pow(2, 6 / 12.0);
            // Measures only the middle half of the clip, away from its start and end.
            Assert.InRange(Frequency(clip, clip.Length / 4, clip.Length * 3 / 4), expected * 0.97, expected * 1.03);
        }

        [Fact]
        public void HighVoiceIsReadBackWithThePitchThatPitchCorrectionPicked()
        {
            StorageManager.Current = new TestStorage();
            Engine.Instance = EngineWithFps.Create(30);
            // No shift for a low voice, 4 semitones for a high one.
            var processor = new SoundProcessor(new SoundProcessingSettings(true, 0, 4, 0f, 0f), 15, 0.4f, 3.0f, SampleRate, true);
            var random = new Random(2);

            processor.AddData(Noise(random));
            for (int i = 0; i < 6; i++)
            {
                processor.AddData(Tone(350, BufferLength, i * BufferLength));
            }

            short[] clip = processor.Read();
            double expected = 350 * Math.Pow(2, 4 / 12.0);
            Assert.InRange(Frequency(clip, clip.Length / 4, clip.Length * 3 / 4), expected * 0.97, expected * 1.03);
        }

        [Fact]
        public void MouthAmplitudesCoverOneRenderedFrameEachWhenTheMicrophoneRunsAtAnotherRate()
        {
            StorageManager.Current = new TestStorage();
            Engine.Instance = EngineWithFps.Create(30);
            // A 24 kHz microphone: the clip is read back at the app's 48 kHz.
            var processor = new SoundProcessor(new SoundProcessingSettings(0, 0f, 0f), 15, 0.4f, 3.0f, SampleRate / 2, true);

            processor.AddData(Noise(new Random(3)));
            for (int i = 0; i < 5; i++)
            {
                processor.AddData(Tone(200, BufferLength, i * BufferLength));
            }

            short[] clip = processor.Read();
            // At 48 kHz and the 30 fps the engine reports, each frame covers 1600 samples, so the
            // chunk count is the clip length divided by that.
            Assert.Equal(clip.Length / (AppConfiguration.AudioSampleRate / 30), processor.GetAudioAmplitudeChunks().Length);
        }

        [Fact]
        public void PitchCorrectionPicksMalePitchForLowVoiceAndFemalePitchForHighVoice()
        {
            // Correction on, with -4 semitones expected for a low voice and -8 for a high one.
            var settings = new SoundProcessingSettings(true, -4, -8, 0f, 0f);

            var low = new PitchCorrection(SampleRate, settings);
            // Half a second of tone is handed in, after which CurrentPitch holds the shift that
            // was chosen.
            low.HandlePitchCorrection(Tone(120, SampleRate / 2), SampleRate / 2);
            Assert.Equal(-4f, low.CurrentPitch);

            var high = new PitchCorrection(SampleRate, settings);
            high.HandlePitchCorrection(Tone(350, SampleRate / 2), SampleRate / 2);
            Assert.Equal(-8f, high.CurrentPitch);
        }
    }

    /// <summary>
    /// An engine that only answers the frame rate; any other member is not expected here.
    /// </summary>
    public class EngineWithFps : DispatchProxy
    {
        private int fps;

        public static IEngine Create(int fps)
        {
            // Create builds a proxy that implements IEngine and routes every call to Invoke; the
            // cast reaches the proxy object so its frame rate can be set.
            IEngine engine = Create<IEngine, EngineWithFps>();
            ((EngineWithFps)(object)engine).fps = fps;
            return engine;
        }

        protected override object Invoke(MethodInfo targetMethod, object[] args)
        {
            // get_GetFPS is the getter of the GetFPS property; any other call throws, so a test
            // that uses more of the engine fails at once.
            if (targetMethod.Name == "get_GetFPS")
            {
                return fps;
            }
            throw new NotSupportedException(targetMethod.Name);
        }
    }
}
