/*
 * Factory that CachedSoundFactory.Instance points to after Extend; both overloads wrap raw sample
 * data, given as bytes or floats, together with its rate, bit depth and channels in a
 * CachedSoundImpl.
 */
namespace PlatformPCL.Sound
{
    internal class CachedSoundFactoryImpl : CachedSoundFactory
    {
        internal static void Extend()
        {
            CachedSoundFactory.Instance = new CachedSoundFactoryImpl();
        }

        protected override CachedSound CreateCachedSound(byte[] soundData, int sampleRate, int bitDepth, SoundChannels channels)
        {
            return new CachedSoundImpl(soundData, sampleRate, bitDepth, channels);
        }
        protected override CachedSound CreateCachedSound(float[] soundData, int sampleRate, int bitDepth, SoundChannels channels)
        {
            return new CachedSoundImpl(soundData, sampleRate, bitDepth, channels);
        }
    }
}
