/*
 * The numeric values equal the channel counts, so casting to int gives 1 or 2.
 */
namespace PlatformPCL.Sound
{
	public enum SoundChannels
	{
		Mono = 1,
		Stereo = 2
	}
}
