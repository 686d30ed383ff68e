namespace Renrebex.Core.Recording
{
    using Renrebex.Core.Sound;
    
    /// <summary>
    /// A data about the sound data used when saving the video
    /// </summary>
    class SoundInfo
    {
        /// <summary>
        /// Sound effect used in the saving process
        /// </summary>
        public SoundEffect Effect;

        /// <summary>
        /// Duration of the sampleBuffers, relative to the whole audio. (specified in samples).
        /// -1 means till the end of the audio file.
        /// </summary>
        public int Duration = -1;

        /// <summary>
        /// The start offset of this SoundInfo (specified in samples)
        /// </summary>
        public int Start;

        /// <summary>
        /// From which sample is the loop region, relative to the Start sample.
        /// </summary>
        public int LoopStart;

        /// <summary>
        /// How long the loop should be
        /// </summary>
        public int LoopDuration;

        /// <summary>
        /// How much time was left before the SoundEffect for this SoundInfo stopped. This is needed to play the sound effect for the right amount of time.
        /// </summary>
        public int LoopStopped = -1;

        /// <summary>
        /// From which offset in the sound should we start playing
        /// </summary>
        public int PlayStart;
    }
}
