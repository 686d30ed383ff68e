/*
 * Initialized and Stopped are aliases of Ready, so those three names compare equal.
 */
namespace PlatformPCL.Sound
{
	public enum MicrophoneState
	{
		Uninitialized,
		Initializing,
		Ready,
		Started,
		Error,
		Initialized = Ready,
		Stopped = Ready
	}
}
