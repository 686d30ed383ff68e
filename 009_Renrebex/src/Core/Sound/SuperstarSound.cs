/*
 * Holds a block of 16-bit samples, works out their duration at 44,100 samples per second, and
 * stores the last beep value passed to AppendBeep.
 */
using System;

namespace Renrebex.Core.Sound
{
	public class SuperstarSound
	{
		protected short[] soundBuffer;
		protected int soundDurationInMiliseconds;

		protected int beepIndex = 0;
		protected int playBeepAtEnd = int.MinValue;
		protected bool startedPlaying = false;

		public SuperstarSound (short[] samples)
		{
			soundBuffer = samples;

			var array = new byte[samples.Length * sizeof(short)];
			Buffer.BlockCopy(samples, 0, array, 0, array.Length);

			// For example, 22,050 samples give 22050 / 44100 * 1000 = 500 ms, and the cast drops
			// any fraction.
			soundDurationInMiliseconds = (int)((float)samples.Length / 44100f * 1000f);
		}

		public bool IsPlaying
		{
			get {
				return false;
			}
		}

		public int BeepIndex
		{
			get {
				return beepIndex;
			}
		}

		public void Play(int beepIdx)
		{
		}

		public void Stop()
		{
		}

		public void AppendBeep(int beep)
		{
			playBeepAtEnd = beep;
		}
	}
}
