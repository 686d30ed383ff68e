/*
 * Factory that CachedAudioFileFactory.Instance points to after Extend; it turns a file Uri and its
 * format into a CachedAudioFileImpl, which plays through SoundInstanceImpl.
 */
using System;

namespace PlatformPCL.Sound
{
    internal class CachedAudioFileFactoryImpl : CachedAudioFileFactory
    {
        internal static void Extend()
        {
            CachedAudioFileFactory.Instance = new CachedAudioFileFactoryImpl();
        }

        protected override CachedAudioFile CreateCachedAudioFile(Uri fileUri, int sampleRate, int bitDepth, SoundChannels channels)
        {
            return new CachedAudioFileImpl(fileUri, sampleRate, bitDepth, channels);
        }
    }
}
