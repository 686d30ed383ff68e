/*
 * Plain holder for audio bytes with their channel count and sample rate, filled by
 * SoundInstanceImpl.GetData.
 */
namespace PlatformPCL.Sound
{
    public class SoundData : ISoundData
    {
        #region ISoundData Members

        public byte[] SoundBuffer { get; set; }
        public int ChannelCount { get; set; }
        public int SampleRate { get; set; }

        #endregion

    }
}
