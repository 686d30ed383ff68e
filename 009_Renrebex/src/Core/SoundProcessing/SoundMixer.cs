namespace Renrebex.Core.SoundProcessing
{
    using System.Collections.Generic;
    using System.IO;
        
    /// <summary>
    /// Facility class that mixes multiple sounds 
    /// </summary>
    public class SoundMixer
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SoundMixer"/> class.
        /// </summary>
        /// <param name="stream">The PCM output stream.</param>
        public SoundMixer(MemoryStream stream)
        {
            this.stream = stream;
            this.writer = new BinaryWriter(this.stream);
        }

        /// <summary>
        /// Mixes the samples.
        /// </summary>
        /// <param name="values">The values to mix.</param>
        /// <returns>The resulting mixed sample</returns>
        private short MixSamples(List<short> values)
        {
            if (values.Count == 0)
            {
                return 0;
            }

            if (values.Count == 1)
            {
                return values[0];
            }

            int res = values[0];

            for (var i = 1; i < values.Count; i++)
            {
                var sample2 = values[i];

                // Two samples of one sign are blended so the sum tends toward the limit instead of
                // overflowing; 20000 and 20000 give about 27793, not 40000.
                if (res < 0 && sample2 < 0)
                {
                    // Dividing by the negative minimum keeps the product term reducing the
                    // magnitude of the negative sum.
                    res = (short)(res + sample2 - (res * sample2) / (float)short.MinValue);
                    continue;
                }

                if (res > 0 && sample2 > 0)
                {
                    res = (short)(res + sample2 - (res * sample2) / (float)short.MaxValue);
                    continue;
                }

                // Opposite signs cannot overflow when summed, so they are just added.
                res = (short)(res + sample2);
            }

            return (short)res;
        }

        /// <summary>
        /// Gets the total duration of all of the sampleBuffers.
        /// </summary>
        /// <returns></returns>
        private int GetTotalDuration()
        {
            int duration = 0;

            for (int i = 0; i < soundBuffers.Count; i++)
            {
                var buffer = soundBuffers[i];

                // Output length reaches the furthest end of any buffer; an empty mixer gives 0.
                if (buffer.OffsetSamples + buffer.SampleCount > duration)
                {
                    duration = buffer.OffsetSamples + buffer.SampleCount;
                }
            }

            return duration;
        }

        /// <summary>
        /// Returns sample buffers in range.
        /// </summary>
        /// <param name="startSample">The start sample.</param>
        /// <param name="endSample">The end sample.</param>
        /// <returns></returns>
        private List<ShortSampleBuffer> BuffersInRange(int startSample, int endSample)
        {
            List<ShortSampleBuffer> buffersInRange = new List<ShortSampleBuffer>();

            for (int i = 0; i < soundBuffers.Count; i++)
            {
                var buffer = soundBuffers[i];
                // Only half of SampleCount is used for the end check here.
                if (buffer.OffsetSamples + buffer.SampleCount / 2 >= startSample && buffer.OffsetSamples <= endSample)
                {
                    buffersInRange.Add(buffer);
                }
            }

            return buffersInRange;
        }

        /// <summary>
        /// Adds the specified sample buffer.
        /// </summary>
        /// <param name="buffer">The buffer.</param>
        public void Add(ShortSampleBuffer buffer)
        {
            this.soundBuffers.Add(buffer);
        }

        /// <summary>
        /// Removes the specified sample buffer.
        /// </summary>
        /// <param name="buffer">The buffer.</param>
        public void Remove(ShortSampleBuffer buffer)
        {
            this.soundBuffers.Remove(buffer);
        }

        /// <summary>
        /// Performs mixing of provided sample buffers.
        /// </summary>
        public void Process()
        {
            int startSample = 0;
            int duration = GetTotalDuration();
            int endSample = duration;

            // Writes from the start of the stream, overwriting earlier output; old data past the
            // new length is cut off once writing ends.
            writer.Seek(0, SeekOrigin.Begin);

            List<ShortSampleBuffer> buffers;

            buffers = this.BuffersInRange(startSample, endSample);

            var lst = new List<short>();

            for (int i = startSample; i < endSample; i++)
            {
                for (int j = 0; j < buffers.Count; j++)
                {
                    var buffer = buffers[j];

                    // Strict greater-than skips the sample at OffsetSamples itself, and the loop
                    // starts at relative index 1.
                    if (i > buffer.OffsetSamples && i < buffer.OffsetSamples + buffer.SampleCount)
                    {
                        var value = buffer.SampleAt(i - buffer.OffsetSamples);
                        lst.Add(value);
                    }
                }

                // Gaps with no buffer write 0, so the output stays one sample per position.
                var retVal = this.MixSamples(lst);

                writer.Write(retVal);
                // The list is reused for every output sample.
                lst.Clear();
            }

            // Flush is needed before the stream is read.
            writer.Flush();
            this.stream.SetLength(this.stream.Position);
        }

        private BinaryWriter writer;

        private List<ShortSampleBuffer> soundBuffers = new List<ShortSampleBuffer>();

        private int totalDurationInSamples;

        private List<ShortSampleBuffer> processedBuffers = new List<ShortSampleBuffer>();

        private MemoryStream stream = new MemoryStream();
    }
}
