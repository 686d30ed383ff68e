/*
 * Abstract factory whose static Instance, set by a subclass or by this assembly, backs
 * CachedAudioFile.CreateCachedAudioFile.
 */
using System;

namespace PlatformPCL.Sound
{
	public abstract class CachedAudioFileFactory
	{
		protected static internal CachedAudioFileFactory Instance { get; set; }

		protected CachedAudioFileFactory() {}

		protected internal abstract CachedAudioFile CreateCachedAudioFile(
			Uri fileUri, int sampleRate, int bitDepth, SoundChannels channels);
	}
}
