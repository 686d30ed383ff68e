namespace PlatformPCL.Sound
{
	/// <summary>
	/// Common marker for audio sources: held in memory (CachedSound) or read from a file
	/// (CachedAudioFile).
	/// </summary>
	public interface IAudio
	{
	}
}
