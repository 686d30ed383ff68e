/*
 * Abstract audio source described by a file URI, sample rate, bit depth and channel layout.
 * Instances come from a factory that a platform layer installs.
 */
using System;

namespace PlatformPCL.Sound
{
	public abstract class CachedAudioFile : IAudio
	{
		/// <summary>
		/// Delegates to CachedAudioFileFactory.Instance; if no factory is installed, this
		/// dereferences null and throws NullReferenceException.
		/// </summary>
		public static CachedAudioFile CreateCachedAudioFile(
			Uri fileUri, int sampleRate, int bitDepth, SoundChannels channels)
		{
			return CachedAudioFileFactory.Instance
				.CreateCachedAudioFile(fileUri, sampleRate, bitDepth, channels);
		}

		protected CachedAudioFile(
			Uri fileUri, int sampleRate, int bitDepth, SoundChannels channels)
		{
			FileUri = fileUri;
			SampleRate = sampleRate;
			BitDepth = bitDepth;
			Channels = channels;
		}

		public abstract SoundInstance CreateSoundInstance();

		public Uri FileUri { get; private set; }

		public int SampleRate { get; private set; }

		public int BitDepth { get; private set; }

		public SoundChannels Channels { get; private set; }
	}
}
