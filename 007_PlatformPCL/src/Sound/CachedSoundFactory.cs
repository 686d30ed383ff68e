/*
 * Abstract factory installed through the static Instance. It has one creation method per sample
 * format, used by the matching static creators on CachedSound.
 */
namespace PlatformPCL.Sound
{
	public abstract class CachedSoundFactory
	{
		protected static internal CachedSoundFactory Instance { get; set; }

		protected CachedSoundFactory() {}

		protected internal abstract CachedSound CreateCachedSound(
			byte[] soundData, int sampleRate, int bitDepth, SoundChannels channels);

		protected internal abstract CachedSound CreateCachedSound(
			float[] soundData, int sampleRate, int bitDepth, SoundChannels channels);
	}
}
