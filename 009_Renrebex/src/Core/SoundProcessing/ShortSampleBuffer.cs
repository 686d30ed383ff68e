namespace Renrebex.Core.SoundProcessing
{
    using System;
    using System.Linq;

    /// <summary>
    /// Represents a buffer that has a size in samples and can return samples
    /// </summary>
    public class ShortSampleBuffer
    {
        private byte[] rawData;

        private int realSampleCount;

        private int fadeInSamples;

        private int fadeOutSamples;

        private int sampleCount;

        /// <summary>
        /// How much should the samples be offset from the beginning (in samples)
        /// </summary>
        public int OffsetSamples;

        /// <summary>
        /// An empty buffer: no data and zero samples.
        /// </summary>
        public ShortSampleBuffer()
            : this(null, 0, 0)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ShortSampleBuffer" /> class.
        /// </summary>
        /// <param name="data">The raw sample data.</param>
        /// <param name="offset">The offset where this sound should start.</param>
        /// <param name="length">The number of samples that are set.</param>
        public ShortSampleBuffer(byte[] data, int offset, int length)
        {
            this.rawData = data;
            this.OffsetSamples = offset;
            // Two bytes per 16-bit sample; a null buffer holds zero samples.
            this.realSampleCount = data != null ? data.Length / 2 : 0;
            // Set after realSampleCount, since the setter clamps against it.
            this.SampleCount = length;
        }

        /// <summary>
        /// Gets or sets the sample count.
        /// </summary>
        /// <value>
        /// The sample count.
        /// </value>
        public int SampleCount
        {
            get
            {
                return this.sampleCount;
            }

            set
            {
                // Can never exceed the real data, so SampleAt is not asked past the buffer's end
                // through this count.
                this.sampleCount = Math.Min(value, this.realSampleCount);
            }
        }

        /// <summary>
        /// Gets or sets the fade in samples.
        /// </summary>
        /// <value>
        /// The fade in samples.
        /// </value>
        public int FadeInSamples
        {
            get
            {
                return this.fadeInSamples;
            }

            set
            {
                // Fade lengths are clamped to the data length, not to SampleCount.
                this.fadeInSamples = Math.Min(value, this.realSampleCount);
            }
        }

        /// <summary>
        /// Gets or sets the fade out samples.
        /// </summary>
        /// <value>
        /// The fade out samples.
        /// </value>
        public int FadeOutSamples
        {
            get
            {
                return this.fadeOutSamples;
            }

            set
            {
                this.fadeOutSamples = Math.Min(value, this.realSampleCount);
            }
        }

        /// <summary>
        /// Gets the real sample count.
        /// </summary>
        /// <value>
        /// The real sample count.
        /// </value>
        public int RealSampleCount
        {
            get
            {
                return this.realSampleCount;
            }
        }

        /// <summary>
        /// Returns the sample in the buffer at the specified index.
        /// </summary>
        /// <param name="index">The index offset in samples.</param>
        /// <returns></returns>
        public short SampleAt(int index)
        {
            // Reads little-endian on usual platforms; an index at or past RealSampleCount throws.
            short res = BitConverter.ToInt16(this.rawData, index * 2);

            return res;
        }
    }
}
