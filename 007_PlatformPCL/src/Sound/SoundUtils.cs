using System;
using System.Linq;

namespace PlatformPCL.Sound
{
	public static class SoundUtils
	{
		/// <summary>
		/// Two bytes per little-endian short, scaled to [-1, 1): 0x8000 gives -1.0. An odd length
		/// rounds up, so the last sample uses one byte plus zero.
		/// </summary>
		public static float[] ToFloatData(this byte[] data)
		{
			float[] pcmf = new float[(int)Math.Ceiling(data.Length / 2.0)];
			short[] shorts = new short[pcmf.Length];

			// Create short[] from byte[] data with two bytes per short.
			Buffer.BlockCopy(data, 0, shorts, 0, data.Length);

			// Convert to float.
			for (int i = 0; i < shorts.Length; ++i)
			{
				pcmf[i] = shorts[i] / 32768.0f;
			}

			return pcmf;
		}

		public static byte[] ToByteData(this float[] fdata)
		{
			// Values outside [-1, 1) are clamped to the short range; for example 1.0 gives
			// 32767.
			short[] shorts = new short[fdata.Length];
			byte[] bytes = new byte[fdata.Length * 2];

			// Convert floating-point sample to short, clipping to the short range.
			for (int i = 0; i < fdata.Length; ++i)
			{
				shorts[i] = (short)Math.Clamp(Math.Round((fdata[i] * 32768.0f)), short.MinValue, short.MaxValue);
			}

			// Block copy the resulting shorts into a single byte array.
			Buffer.BlockCopy(shorts, 0, bytes, 0, bytes.Length);

			return bytes;
		}
	}
}
