/*
 * Playback states reported by SoundInstance.State; Playing is the default value, zero.
 */
namespace PlatformPCL.Sound
{
	public enum SoundState
	{
		Playing,
		Paused,
		Stopped
	}
}
