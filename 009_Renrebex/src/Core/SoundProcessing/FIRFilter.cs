/*
 * Optionally passes 16-bit samples through a fixed 20-coefficient convolution. Samples are scaled
 * to floats, convolved, then scaled back and clamped to the short range. A static flag switches
 * the step, and when it is off the input array itself is returned unchanged.
 */
using System;

namespace Renrebex.Core.SoundProcessing
{
    /// <summary>
    /// Low pass filter
    /// </summary>
    public class FIRFilter
    {
        private static float[] filter = new float[]{0.055801f, 0.008766f, 0.061551f, 0.012679f, -0f, -0.018314f, -0.131896f, -0.029803f, -0.353405f, 0.450783f, 0.450783f,
                                                    -0.353405f, -0.029803f, -0.131896f, -0.018314f, -0f, 0.012679f, 0.061551f, 0.008766f, 0.055801f
                                                    };

        /// <summary>
        /// Should the filter be applied or not
        /// </summary>
        public static bool useFilter = false;

        /// <summary>
        /// Applies the filter.
        /// </summary>
        /// <param name="inSamples">The in samples.</param>
        /// <returns></returns>
        public static short[] ApplyFilter(short[] inSamples)
        {
            if (!useFilter)
            {
                return inSamples;
            }

            var inSamplesf = new float[inSamples.Length];

            for (var i = 0; i < inSamples.Length; i++)
            {
                inSamplesf[i] = (float)inSamples[i] / (float)Int16.MaxValue;
            }

            // The buffer is longer than the input so that i + j stays in range. For 100 samples
            // and 20 coefficients, the last write goes to index 99 + 19 = 118 of 121 slots.
            float[] result = new float[inSamplesf.Length + filter.Length + 1];

            //apply filter with convolution
            for (var i = 0; i < inSamplesf.Length; i++)
            {
                for (var j = 0; j < filter.Length; j++)
                {
                    result[i + j] += inSamplesf[i] * filter[j];
                }
            }

            // Only the first inSamples.Length outputs are kept, so the convolution tail is dropped
            // and the output length matches the input.
            var res = new short[inSamples.Length];

            //clamp result to the short range
            for (var i = 0; i < inSamples.Length; i++)
            {
                // The value is widened to long before clamping so that out-of-range results
                // saturate instead of wrapping. For example, 1.2 becomes 39320, which is clamped
                // to 32767.
                var x = (long)(result[i] * Int16.MaxValue);

                res[i] = x < Int16.MinValue ? Int16.MinValue : (x > Int16.MaxValue ? Int16.MaxValue : (short)x);
            }

            

            return res;
        }
    }
}
