/*
 * Checks the services that PlatformExt.Extend installs on the process-wide Platform: sound,
 * storage, the microphone, cached sounds and their playing instances. Each test calls Extend
 * before it uses a service. The tests share static state, so they run inside the Platform
 * collection.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using PlatformPCL;
using PlatformPCL.Sound;
using Xunit;

namespace Renrebex.Tests.Pcl
{
    // Platform and its factories are process-wide: tests that extend it join this collection.
    [Collection("Platform")]
    public class PlatformExtTests
    {
        [Fact]
        public void ServicesAreReachableOnlyAfterExtend()
        {
            // Clearing the instance makes the test independent of any earlier Extend in the
            // collection. With no instance, the getter is expected to throw.
            Platform.Instance = null;
            Assert.Throws<InvalidOperationException>(() => Platform.PlatformSound);

            PlatformExt.Extend();

            Assert.NotNull(Platform.PlatformSound);
            Assert.NotNull(Platform.PlatformStorage);
            Assert.NotNull(Microphone.Instance);
        }

        [Fact]
        public void CachedSoundFromTheFactoryGivesACopyOfItsSamples()
        {
            PlatformExt.Extend();
            // Two stereo float samples at 16 bits give four bytes of audio, two per sample.
            CachedSound sound = CachedSound.CreateCachedSound(new[] { 0.5f, -1f }, 22050, 16, SoundChannels.Stereo);

            ISoundData data = sound.CreateSoundInstance().GetData();

            Assert.Equal(new byte[] { 0x00, 0x40, 0x00, 0x80 }, data.SoundBuffer);
            Assert.Equal(2, data.ChannelCount);
            Assert.Equal(22050, data.SampleRate);
            // Writing into the instance's buffer leaves the cached sound's bytes unchanged, which
            // shows the instance's data is a copy.
            data.SoundBuffer[0] = 0xFF;
            Assert.Equal(0x00, sound.AudioByteData[0]);
        }

        [Fact]
        public async Task SoundInstancePlaysUntilItsBufferEndsOrItIsStopped()
        {
            PlatformExt.Extend();
            // 480 mono samples at 48 kHz: 10 ms.
            CachedSound sound = CachedSound.CreateCachedSound(new float[480], 48000, 16, SoundChannels.Mono);

            SoundInstance played = sound.CreateSoundInstance();
            played.Play();
            Assert.Equal(SoundState.Playing, played.State);
            // Polls every 20 ms for at most 100 rounds, about 2 s, so a 10 ms sound that never
            // stops fails the next assertion instead of hanging.
            for (int i = 0; i < 100 && played.State == SoundState.Playing; i++)
            {
                await Task.Delay(20);
            }
            Assert.Equal(SoundState.Stopped, played.State);

            // A one-second buffer is still playing right after Play, so the Stopped state below
            // comes from Stop and not from the buffer running out.
            SoundInstance stopped = CachedSound.CreateCachedSound(new float[48000], 48000, 16, SoundChannels.Mono).CreateSoundInstance();
            stopped.Play();
            Assert.Equal(SoundState.Playing, stopped.State);
            stopped.Stop();
            Assert.Equal(SoundState.Stopped, stopped.State);
        }

        [Fact]
        public async Task MicrophoneStartsFromTheStoppedStateOnly()
        {
            PlatformExt.Extend();
            Microphone microphone = Microphone.Instance;

            Assert.True(await microphone.TryInitialize());
            Assert.Equal(MicrophoneState.Stopped, microphone.State);

            microphone.Start();
            Assert.Equal(MicrophoneState.Started, microphone.State);
            // A second Start while already started must throw.
            Assert.Throws<InvalidOperationException>(() => microphone.Start());

            microphone.Stop();
            Assert.Equal(MicrophoneState.Stopped, microphone.State);
        }
    }
}
