/*
 * Lazily builds one shared XAudio2 engine with a stereo 48 kHz mastering voice, and hands that
 * engine to code in the same assembly so it can build voices on it.
 */
using SharpDX.XAudio2;

namespace Renrebex.Core.Sound
{
    /// Sound manager singleton class.
    public class SoundManager
    {
        private const int AudioSampleRate = 48000;
        private const int AudioChannels = 2;

        private static SoundManager instance;
        private MasteringVoice masteringVoice;
        /// <summary>
        /// Created with the object, before the constructor starts it.
        /// </summary>
        private XAudio2 audio = new XAudio2();

        private SoundManager()
        {
            audio.StartEngine();
            masteringVoice = new MasteringVoice(audio, AudioChannels, AudioSampleRate);
            // Full volume, with operation set 0 so it applies at once.
            masteringVoice.SetVolume(1, 0);
        }

        /// Get the singleton instance of sound manager,
        /// start it if not yet started.
        public static SoundManager Instance
        {
            get
            {
                // The first access builds and starts the engine; later accesses return that same
                // object.
                if (instance == null)
                {
                    instance = new SoundManager();
                }
                return instance;
            }
        }

        internal XAudio2 XAudio
        {
            get
            {
                return audio;
            }
        }
    }
}
