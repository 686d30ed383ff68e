/*
 * Cached audio file whose Uri and format the base class keeps; each CreateSoundInstance call
 * returns a new SoundInstanceImpl that plays the file by its Uri.
 */
using System;
using System.Runtime.InteropServices.WindowsRuntime;
using Windows.Storage;

using Windows.Storage.Streams;

namespace PlatformPCL.Sound
{
    internal class CachedAudioFileImpl : CachedAudioFile
    {
        public CachedAudioFileImpl(Uri fileUri, int sampleRate, int bitDepth, SoundChannels channels)
            : base(fileUri, sampleRate, bitDepth, channels)
        {
        }

        public override SoundInstance CreateSoundInstance()
        {
            return new SoundInstanceImpl(this);
        }
    }
}
