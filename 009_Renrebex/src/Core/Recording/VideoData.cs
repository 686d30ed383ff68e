namespace Renrebex.Core.Recording
{
    using PlatformPCL.Sound;

    /// <summary>
    /// Holds the data of a recorded video used for exporting
    /// </summary>
    public class VideoData
    {
        /// <summary>
        /// Gets or sets the video frames.
        /// </summary>
        /// <value>
        /// The video frames.
        /// </value>
        public IFrameInfo[] VideoFrames
        {
            // Each frame carries its own duration, so the frame count alone does not give the
            // video length.
            get;
            set;
            
        }

        /// <summary>
        /// Gets or sets the audio data.
        /// </summary>
        /// <value>
        /// The audio data.
        /// </value>
        public ISoundData AudioData
        {
            // Audio is held apart from the frames and is not tied to them by this class.
            get;
            set;
        }
    }
}
