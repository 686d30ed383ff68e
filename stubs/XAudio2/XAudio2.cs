// Stands in for SharpDX.XAudio2 (the XAudio2 audio device), with the members 008 and 009 call.
// No sound reaches a speaker: a source voice plays its queued buffers in real time against the
// clock, counts the samples played, and raises BufferEnd as each buffer finishes, as the
// device does.
namespace SharpDX.XAudio2
{
    public class XAudio2
    {
        public void StartEngine()
        {
        }
    }

    public abstract class Voice
    {
        /// <summary>
        /// Nothing is heard, so the volume changes nothing.
        /// </summary>
        public void SetVolume(float volume, int operationSet = 0)
        {
        }
    }

    public class MasteringVoice : Voice
    {
        public MasteringVoice(XAudio2 device, int inputChannels, int inputSampleRate)
        {
        }
    }
}
