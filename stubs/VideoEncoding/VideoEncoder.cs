// Stands in for the native Media Foundation encoder component (Renrebex.VideoEncoding.VideoEncoder).
// Media Foundation is not here, so IsAvailable answers false and the encoder writes nothing to
// the stream it is given.
using System;
using Windows.Storage.Streams;

namespace Renrebex.VideoEncoding
{
    public sealed class VideoEncoder
    {
        IRandomAccessStream stream;

        public static bool IsAvailable()
        {
            return false;
        }

        public VideoEncoder(uint width, uint height, IRandomAccessStream stream)
        {
            this.stream = stream;
        }

        public void AddFrame(byte[] frame, uint durationInMilliseconds)
        {
        }

        public void AddAudioSample(byte[] sample)
        {
        }

        public void AddAudioTick(uint durationInMilliseconds)
        {
        }

        public void AddVideoTick(uint durationInMilliseconds)
        {
        }

        /// <summary>
        /// Ends the file; the stream stays with its owner, who disposes it.
        /// </summary>
        public void Finalize()
        {
            stream = null;
        }
    }
}
