/*
 * Abstract in-memory sound that stores its samples both as raw bytes and as floats, converting
 * whichever form it was given with the SoundUtils extensions. The static creators go through
 * CachedSoundFactory.Instance, which must be installed first.
 */
namespace PlatformPCL.Sound
{
	public abstract class CachedSound : IAudio
	{
		public static CachedSound CreateCachedSound(
			byte[] soundData, int sampleRate, int bitDepth, SoundChannels channels)
		{
			return CachedSoundFactory.Instance
				.CreateCachedSound(soundData, sampleRate, bitDepth, channels);
		}

		public static CachedSound CreateCachedSound(
			float[] soundData, int sampleRate, int bitDepth, SoundChannels channels)
		{
			return CachedSoundFactory.Instance
				.CreateCachedSound(soundData, sampleRate, bitDepth, channels);
		}

		/// <summary>
		/// The bytes are read as 16-bit samples whatever BitDepth says. On a little-endian machine
		/// the bytes 00 40 become 16384, which divided by 32768 gives 0.5. A null array throws
		/// during conversion.
		/// </summary>
		public CachedSound(
			byte[] soundData, int sampleRate, int bitDepth, SoundChannels channels)
		{
			AudioByteData = soundData;
			AudioFloatData = soundData.ToFloatData();
			SampleRate = sampleRate;
			BitDepth = bitDepth;
			Channels = channels;
		}

		/// <summary>
		/// Each float is multiplied by 32768, rounded and clamped, so 0.5 becomes 16384 and 1.0
		/// becomes 32767. Each sample is then stored as two bytes.
		/// </summary>
		public CachedSound(
			float[] soundData, int sampleRate, int bitDepth, SoundChannels channels)
		{
			AudioByteData = soundData.ToByteData();
			AudioFloatData = soundData;
			SampleRate = sampleRate;
			BitDepth = bitDepth;
			Channels = channels;
		}

		public abstract SoundInstance CreateSoundInstance();

		public byte[] AudioByteData { get; private set; }

		public float[] AudioFloatData { get; private set; }

		public int SampleRate { get; private set; }

		public int BitDepth { get; private set; }

		public SoundChannels Channels { get; private set; }
	}
}
