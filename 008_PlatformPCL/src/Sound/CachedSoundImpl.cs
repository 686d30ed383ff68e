/*
 * In-memory sound whose constructors hand data and format to the base unchanged.
 */
using System.Runtime.InteropServices.WindowsRuntime;
using Windows.Storage;
using Windows.Storage.Streams;

using SharpDX;
using SharpDX.Multimedia;
using SharpDX.XAudio2;

namespace PlatformPCL.Sound
{
    public class CachedSoundImpl : CachedSound
    {
        public CachedSoundImpl(byte[] soundData, int sampleRate, int bitDepth, SoundChannels channels)
            : base(soundData, sampleRate, bitDepth, channels)
        {
            // Nothing to do here.
        }
        public CachedSoundImpl(float[] soundData, int sampleRate, int bitDepth, SoundChannels channels)
            : base(soundData, sampleRate, bitDepth, channels)
        {
            // Nothing to do here.
        }
        /// <summary>
        /// Returns a fresh SoundInstanceImpl on every call, so each playback keeps its own
        /// Stopped/Playing state and its own stop handle.
        /// </summary>
        public override SoundInstance CreateSoundInstance()
        {
            return new SoundInstanceImpl(this);
        }
    }
}
