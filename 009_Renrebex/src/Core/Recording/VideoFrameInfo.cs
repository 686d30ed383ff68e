namespace Renrebex.Core.Recording
{
    using System;
    using System.Linq;
    using Renrebex.Core.Animations;
    using PlatformPCL;
    using Renrebex.Utils;
    using Windows.UI.Xaml.Media.Imaging;

    /// <summary>
    /// Platform specifc implementation of IFrameInfo int C#. Represents a single frame of a video.
    /// </summary>
    public class VideoFrameInfo : IFrameInfo
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="VideoFrameInfo" /> class.
        /// </summary>
        /// <param name="element">The element whose data to save into the frame.</param>
        /// <param name="duration">The duration.</param>
        public VideoFrameInfo(AnimationElement element, int duration)
        {
            // Clones the element so that later changes to the live animation do not alter the
            // state kept for this frame.
            this.Element = element.Clone();
            this.DurationInMiliseconds = duration;
        }

        /// <summary>
        /// The Animation element in this frame
        /// </summary>
        /// <value>
        /// The element.
        /// </value>
        public AnimationElement Element
        {
            get;
            private set;
        }

        /// <summary>
        /// The duration of the of the frame in miliseconds
        /// </summary>
        /// <value>
        /// The duration in ms.
        /// </value>
        public int DurationInMiliseconds
        {
            get;
            set;
        }

    

        /// <summary>
        /// Retrieves the pixel data of the frame
        /// </summary>
        /// <param name="pixelBuffer">Buffer to copy the pixel data in</param>
        public void GetFramePixelBuffer(byte[] pixelBuffer)
        {
            // Stays false if rendering fails or the UI thread call never sets it, which leads to
            // the exception below.
            bool success = false;

            // this must run on UI thread
            // this method should be called from the background thread, so the waiting will not take
            // too long
            CommonUtils.RunOnUIThread(() =>
            {
                success = Engine.Instance.RenderFrameTo(this.Element, pixelBuffer);
            });

            // A failed render throws rather than leaving stale or partial pixels in the buffer.
            if (!success)
            {
                throw new Exception("Error getting pixel buffer for frame:" + this.Element);
            }
        }

    }
}
