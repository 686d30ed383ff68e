namespace Renrebex.Core.SoundProcessing
{
    /// <summary>
    /// Settings for the sound processing
    /// </summary>
    public class SoundProcessingSettings
    {
        /// <summary>
        /// Tempo defaults to 0 when not given.
        /// </summary>
        public SoundProcessingSettings(int pitch, float rate)
            : this(pitch, rate, 0f)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SoundProcessingSettings" /> class.
        /// </summary>
        /// <param name="pitch">The pitch.</param>
        /// <param name="rate">The rate.</param>
        /// <param name="tempo">The tempo.</param>
        public SoundProcessingSettings(int pitch, float rate, float tempo)
            : this(false, pitch, pitch, rate, tempo)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SoundProcessingSettings" /> class.
        /// </summary>
        /// <param name="usePitchCorrection">if set to <c>true</c> use pitch correction.</param>
        /// <param name="adaptivePitchMale">The adaptive pitch male.</param>
        /// <param name="adaptivePitchFemale">The adaptive pitch female.</param>
        /// <param name="rate">The rate.</param>
        /// <param name="tempo">The tempo.</param>
        public SoundProcessingSettings(bool usePitchCorrection, int adaptivePitchMale, int adaptivePitchFemale, float rate, float tempo)
        {
            this.UsePitchCorrection = usePitchCorrection;
            // Integer pitches are stored as floats for SoundTouch.
            this.AdaptivePitchMale = adaptivePitchMale;
            this.AdaptivePitchFemale = adaptivePitchFemale;
            // Pitch always equals the male pitch; the female value is used only by pitch
            // correction.
            this.Pitch = adaptivePitchMale;
            this.Rate = rate;
            this.Tempo = tempo;
        }

        /// <summary>
        /// Gets a value indicating whether [use pitch correction].
        /// </summary>
        /// <value>
        /// <c>true</c> if [use pitch correction]; otherwise, <c>false</c>.
        /// </value>
        public bool UsePitchCorrection { get; private set; }

        /// <summary>
        /// Gets the adaptive pitch male.
        /// </summary>
        /// <value>
        /// The adaptive pitch male.
        /// </value>
        public float AdaptivePitchMale { get; private set; }

        /// <summary>
        /// Gets the adaptive pitch female.
        /// </summary>
        /// <value>
        /// The adaptive pitch female.
        /// </value>
        public float AdaptivePitchFemale { get; private set; }

        /// <summary>
        /// Gets the tempo.
        /// </summary>
        /// <value>
        /// The tempo.
        /// </value>
        public float Tempo { get; private set; }

        /// <summary>
        /// Gets the pitch.
        /// </summary>
        /// <value>
        /// The pitch.
        /// </value>
        public float Pitch { get; private set; }

        /// <summary>
        /// Gets the rate.
        /// </summary>
        /// <value>
        /// The rate.
        /// </value>
        public float Rate { get; private set; }
    }
}
