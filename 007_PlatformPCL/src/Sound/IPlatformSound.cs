/*
 * Playback contract a platform supplies, with one start method for each cached audio kind.
 */
namespace PlatformPCL.Sound
{
	public interface IPlatformSound
	{
		void StartPlay(CachedAudioFile cachedSound);

		void StartPlay(CachedSound cachedSound);
	}
}
