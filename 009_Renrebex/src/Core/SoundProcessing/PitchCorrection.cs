namespace Renrebex.Core.SoundProcessing
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Corrects the pitch of the resulting sound using the SoundTouch library
    /// </summary>
    public class PitchCorrection
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PitchCorrection" /> class.
        /// </summary>
        /// <param name="sampleRate">The sample rate.</param>
        /// <param name="soundProcessingSettings">The sound processing settings.</param>
        public PitchCorrection(int sampleRate, SoundProcessingSettings soundProcessingSettings)
        {
            this.sampleRate = sampleRate;
            // Half a second of audio is gathered before the pitch is detected, for example 22050
            // samples at 44100 Hz.
            this.sampleSize = sampleRate / 2;

            this.usePitchCorrection = soundProcessingSettings.UsePitchCorrection;
            // Starts on the male pitch, so SetPitch is only called when the female pitch is
            // picked.
            this.currentPitch = soundProcessingSettings.AdaptivePitchMale;
            this.adaptivePitchMale = soundProcessingSettings.AdaptivePitchMale;
            this.adaptivePitchFemale = soundProcessingSettings.AdaptivePitchFemale;
        }

        /// <summary>
        /// Gets or sets a value indicating whether [use pitch correction].
        /// </summary>
        /// <value>
        /// <c>true</c> if [use pitch correction]; otherwise, <c>false</c>.
        /// </value>
        public bool UsePitchCorrection
        {
            get
            {
                return this.usePitchCorrection;
            }

            set
            {
                this.usePitchCorrection = value;
            }
        }

        /// <summary>
        /// The pitch shift in use: the male pitch until a higher voice picks the female one.
        /// </summary>
        public float CurrentPitch
        {
            get
            {
                return this.currentPitch;
            }
        }

        /// <summary>
        /// Resets this instance.
        /// </summary>
        public void Reset()
        {
            this.sounds.Clear();
            this.soundLengths.Clear();
            this.totalSoundLength = 0;
            this.sampleSize = this.sampleRate / 2;
            this.alreadyDone = false;
        }
  
        /// <summary>
        /// Handles the pitch correction.
        /// </summary>
        /// <param name="sound">The sound.</param>
        /// <param name="soundLength">The sound length.</param>
        public void HandlePitchCorrection(short[] sound, int soundLength)
        {
            // Detection runs once per Reset; later sounds are ignored until then.
            if (this.alreadyDone || this.usePitchCorrection == false || sound == null)
            {
                return;
            }

            this.sounds.Add(sound);
            this.soundLengths.Add(soundLength);
            this.totalSoundLength += soundLength;

            // Buffers sounds until enough samples are collected; nothing is decided before that.
            if (this.totalSoundLength < this.sampleSize)
            {
                return;
            }

            this.alreadyDone = true;

            short[] buffer = new short[this.totalSoundLength];

            int counter = 0;
            
            for (int i = 0; i < sounds.Count; i++)
            {
                Array.Copy(sounds[i], 0, buffer, counter, soundLengths[i]);
                counter += soundLengths[i];
            }

            // The joined buffer is analysed, and only the pitch choice is taken from it.
            int f0 = this.FindF0(buffer, buffer.Length);

            float pitch = adaptivePitchMale;

            // A base frequency above 300 Hz picks the female pitch, anything lower the male pitch.
            if (f0 > 300)
            {
                pitch = adaptivePitchFemale;
            }

            if (currentPitch != pitch)
            {
                currentPitch = pitch;

                SoundTouchLib.SoundTouch.SetPitch(pitch);
            }
        }

        private int FindF0(short[] samples, int nSamples)
        {
            int f0 = 0;

            // Lags cover 80 to 400 Hz; at 44100 Hz that is lags 110 to 551.
            int minLag = this.sampleRate / 400;
            int maxLag = this.sampleRate / 80;

            float corr, minCorr = -1.0f;

            int bestLag = 0;
            // Tries each lag and keeps the one with the smallest mean absolute difference between
            // the signal and its shifted copy.
            for (int t = maxLag; t > minLag; t--)
            {
                corr = 0.0f;
                for (int i = 0; i < nSamples - t; i++)
                {
                    int val = (samples[i] - samples[i + t]);
                    corr += val < 0 ? -val : val;
                }
                // Averages over the overlap so longer lags are not favoured for having fewer
                // terms.
                corr /= nSamples - t;

                if (corr < minCorr || minCorr < 0.0f)
                {
                    minCorr = corr;
                    bestLag = t;
                }
            }
            // bestLag stays 0 when no lag is tried, and then the result is 0, which counts as male.
            if (bestLag > 0)
            {
                f0 = this.sampleRate / bestLag;
            }

            return f0;
        }

        private int totalSoundLength;

        private bool alreadyDone;

        private List<short[]> sounds = new List<short[]>();

        private List<int> soundLengths = new List<int>();

        private int sampleRate;

        private int sampleSize;

        private bool usePitchCorrection;

        private float currentPitch;

        private float adaptivePitchMale;

        private float adaptivePitchFemale;
    }
}
