using System;

namespace PlatformPCL.Sound
{
	/// <summary>
	/// Format of captured or played samples, as the device reports it.
	/// </summary>
	public class WaveSoundFormat
	{
		public WaveSoundFormat(WaveSoundFormatEncoding encoding, int sampleRate, int bitsPerSample, int channels)
		{
			Encoding = encoding;
			SampleRate = sampleRate;
			BitsPerSample = bitsPerSample;
			Channels = channels;
		}

		public WaveSoundFormatEncoding Encoding { get; private set; }

		public int SampleRate { get; private set; }

		public int BitsPerSample { get; private set; }

		public int Channels { get; private set; }

		/// <summary>
		/// Whole sample frames (every channel) that fit in the duration, in bytes; for example one
		/// second of 48000 Hz 16-bit mono is 96000 bytes.
		/// </summary>
		public int GetSampleSizeInBytes(TimeSpan duration)
		{
			long frames = duration.Ticks * SampleRate / TimeSpan.TicksPerSecond;
			return (int)(frames * Channels * (BitsPerSample / 8));
		}
	}
}
