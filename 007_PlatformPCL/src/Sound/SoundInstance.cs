/*
 * Abstract playable instance that exposes its playback state and its sound data, and lets callers
 * play and stop it.
 */
namespace PlatformPCL.Sound
{
	public abstract class SoundInstance
	{
		protected SoundInstance() {}

		public abstract SoundState State { get; }

		public abstract ISoundData GetData();

		public abstract void Play();

		public abstract void Stop();
	}
}
