/*
 * Read-only view of a sound's raw buffer, channel count and sample rate.
 */
namespace PlatformPCL.Sound
{
	public interface ISoundData
	{
		byte[] SoundBuffer { get; }

		int ChannelCount { get; }

		int SampleRate { get; }
	}
}
