/*
 * Captures microphone audio, batches the raw bytes into chunks of about a quarter second, and
 * feeds them as 16-bit samples to a SoundProcessor that decides when speech starts and when
 * recording should stop. The microphone runs only while the listener is not paused and the current
 * game state asks to listen; this is re-checked on every state change and on each Start, Stop,
 * Pause or Resume call. While an animation flagged KillListener plays, incoming audio is dropped
 * and both buffers are emptied, and after it ends a 500 ms delay passes before audio is kept
 * again. Detected speech starts the state's listen animation, and a stop-recording decision
 * replaces it with the state's talk animation. InitializeAsync must run before any audio is
 * handled.
 */
namespace Renrebex.Core.Sound
{
    using Renrebex.Core.SoundProcessing;
    using Renrebex.TalkingFriends;
    using Renrebex.TalkingFriends.Animations;
    using Renrebex.Core.Animations;
    using PlatformPCL;
    using System;
    using PlatformPCL.Diagnostics;
    using Renrebex.Core.Gamelogic;
    using System.IO;
    using System.Threading.Tasks;

    public class Listener
    {
        public Listener()
        {
            // The processor is built at 48000 Hz and inactive, so its AddData ignores input until
            // InitializeAsync switches it to the microphone's real rate and activates it.
            soundProcessor = new SoundProcessor(AppConfiguration.SoundProcessingSettings, AppConfiguration.ListenDuration, AppConfiguration.NormalListenTimeout, AppConfiguration.LongerListenTimeout, 48000, false);
            // Only the LongerListening setting matters here; it swaps the processor's silence
            // timeout between the normal and the longer value.
            TalkingFriendsApplicationSettings.SettingsChanged += SettingsChanged;
        }

        /// <summary>
        /// With no platform microphone this returns before attaching any handler, so the processor
        /// stays inactive and UpdateListenerState keeps returning early because the microphone
        /// field is still null.
        /// </summary>
        public async Task InitializeAsync()
        {
            if (PlatformPCL.Sound.Microphone.Instance == null)
            {
                return;
            }

            microphone = PlatformPCL.Sound.Microphone.Instance;
            await microphone.TryInitialize();

            microphone.IsAvailable();

            microphone.BufferReady += OnBufferReady;
            StateManager.Instance.StateChanged += OnStateManagerStateChanged;

            PlatformPCL.Sound.WaveSoundFormat waveFormat = microphone.WaveSoundFormat;
            // The rate is read from the initialised microphone before activation;
            // ChangeSoundProcessingSampleRate also rebuilds pitch correction and clears captured
            // audio.
            soundProcessor.ChangeSoundProcessingSampleRate(waveFormat.SampleRate);

            soundProcessor.Active = true;
        }

        public bool DidDetectSound { get { return soundProcessor.DidDetectSound; } }
        public bool ShouldStopRecording { get { return soundProcessor.ShouldStopRecording; } }

        public SoundProcessor CurrentSoundProcessor { get { return soundProcessor; } }

        /// <summary>
        /// Reads the live microphone format, so it needs InitializeAsync to have found a
        /// microphone.
        /// </summary>
        public int SampleRate { get { return microphone.WaveSoundFormat.SampleRate; } }

        private void SettingsChanged(SettingsProperty property)
        {
            if (property == SettingsProperty.LongerListening)
            {
                soundProcessor.UpdateLongerListening();
            }
        }

        private void OnStateManagerStateChanged(object sender, EventArgs e)
        {
            UpdateListenerState();
        }

        /// <summary>
        /// The microphone is started only from Stopped and stopped only from Started, so repeated
        /// calls with the same outcome do nothing and any other microphone state is left alone.
        /// </summary>
        private void UpdateListenerState()
        {
            if (microphone == null)
            {
                return;
            }

            bool isRunning = ShouldListen();
            if (isRunning && microphone.State == PlatformPCL.Sound.MicrophoneState.Stopped)
            {
                microphone.Start();
            }
            else if (!isRunning && microphone.State == PlatformPCL.Sound.MicrophoneState.Started)
            {
                microphone.Stop();
            }
        }

        /// <summary>
        /// Listening needs all three: the pause flag clear, a current state, and that state's
        /// ShouldListen set.
        /// </summary>
        private bool ShouldListen()
        {
            if (pauseListener)
                return false;

            if (Renrebex.Core.Gamelogic.StateManager.Instance.CurrentState == null)
                return false;

            if (StateManager.Instance.CurrentState.ShouldListen){
                return true;
            }

            return false;
        }

        private float[] Pcm32bitToFloatArray(byte[] data, int length)
        {
            int[] intData = new int[(int)Math.Ceiling(data.Length / 4f)];
            Buffer.BlockCopy(data, 0, intData, 0, length);

            float[] floatData = new float[intData.Length];
            for (int i = 0; i < intData.Length; i++)
            {
                floatData[i] = intData[i] / 2.147483647E+09f;
            }

            return floatData;
        }

        private short[] Pcm32bitToShortArray(byte[] data, int length, int step)
        {
            int[] intData = new int[(int)Math.Ceiling(data.Length / 4f)];
            Buffer.BlockCopy(data, 0, intData, 0, length);

            short[] shortData = new short[(int)Math.Ceiling((float)intData.Length/(float)step)];

            for (int i = 0, j = 0; i < intData.Length; i+=step)
            {
                shortData[j] = (short)(intData[i] / 2.147483647E+09f * 32767f);
                j++;
            }

            return shortData;
        }

        private Renrebex.Core.Animations.AnimationBase lastAnimation;

        private bool pauseListener;

        private bool suppressListener;

        /// <summary>
        /// Runs for every microphone buffer. Suppression follows the KillListener flag of the
        /// engine's current animation and is re-read only when the animation object changes.
        /// Example: a KillListener animation begins, so the stream and processor are emptied and
        /// the buffer dropped; when it is replaced, listenAgainTime becomes now plus 500 ms and
        /// buffers are dropped until the tick count reaches it.
        /// </summary>
        private void OnBufferReady(object sender, PlatformPCL.Sound.BufferReadyArgs e)
        {
            bool suppressionChanged = false;

            AnimationBase currentAnimation = Engine.Instance.CurrentAnimation;

            if (currentAnimation != lastAnimation)
            {
                lastAnimation = currentAnimation;

                // No current animation counts as not suppressing.
                bool killListener = currentAnimation != null ? currentAnimation.KillListener : false;

                if (suppressListener != killListener)
                {
                    suppressListener = killListener;
                    suppressionChanged = true;
                }
            }

            if (suppressionChanged && suppressListener)
            {
                lock (memoryStreamLock)
                {
                    // If we're transitioning to state where we don't want to listen, clean the stream
                    memoryStream.Seek(0, System.IO.SeekOrigin.Begin);
                    memoryStream.SetLength(0);
                }

                ClearSPBuffer();
                return;
            }
            else if (suppressionChanged && !suppressListener)
            {
                    // Wait .5 seconds before listening again.
                    listenAgainTime = Environment.TickCount + 500;
                    return;
            }
            // If we are up and running again, start processing again.
            else if (!suppressListener && Environment.TickCount >= listenAgainTime)
            {
                // Bytes collect in memoryStream across callbacks until enough audio has built up
                // to hand on.
                memoryStream.Write(e.Buffer, 0, e.BytesRecorded);

                PlatformPCL.Sound.WaveSoundFormat waveFormat = microphone.WaveSoundFormat;
                int oneSecondNumSamples = waveFormat.SampleRate * waveFormat.Channels;

                byte[] memoryBuffer;
                // Bytes per second of audio. Example: 48000 Hz mono 16-bit gives 96000 bytes, so a
                // batch is sent once more than 24000 bytes (a quarter second) are buffered.
                int memoryBufferBytesRecorded = (oneSecondNumSamples * waveFormat.BitsPerSample / 8);

                if ((float)memoryStream.Length / (float)memoryBufferBytesRecorded > 0.25)
                {
                    lock (memoryStreamLock)
                    {
                        // The batch is copied and the stream reset together under the lock, so no
                        // bytes are sent twice or lost between copy and reset.
                        memoryBuffer = memoryStream.ToArray();
                        memoryStream.Seek(0, System.IO.SeekOrigin.Begin);
                        memoryStream.SetLength(0);
                    }

                    ProcessBuffer(new PlatformPCL.Sound.BufferReadyArgs(memoryBuffer, memoryBuffer.Length));
                }
            }
            // Ignore this batch of data.
        }

        /// <summary>
        /// Reinterprets the batch bytes as 16-bit samples in machine byte order; the length is
        /// rounded up so an odd trailing byte still has room.
        /// </summary>
        private void ProcessBuffer(PlatformPCL.Sound.BufferReadyArgs e)
        {
            short[] processableShortBuffer = new short[0];

            PlatformPCL.Sound.WaveSoundFormat waveFormat = microphone.WaveSoundFormat;

            processableShortBuffer = new short[(int)Math.Ceiling(e.BytesRecorded / 2.0)];

            Buffer.BlockCopy(e.Buffer, 0, processableShortBuffer, 0, e.BytesRecorded);

            if (!ShouldListen())
            {
                return;
            }

            // Factories and the speech animation are read from the current state before the data
            // is added; any of them may be null and is then skipped.
            IListenAnimationFactory listenAnimationFacotry = StateManager.Instance.CurrentState.ListenAnimationFactory;
            ITalkAnimationFactory talkAnimationFactory = StateManager.Instance.CurrentState.TalkAnimationFactory;
            ISpeechAnimation speechAnimation = StateManager.Instance.CurrentState.SpeechAnimation;

            soundProcessor.AddData(processableShortBuffer);

            // One listen animation is kept while speech is detected. On a stop decision it is
            // stopped, the speech animation is told speech started, and a new talk animation
            // plays. If detection is lost, for example after the processor is cleared, a running
            // listen animation is quit.
            if (soundProcessor.DidDetectSound)
            {
                if (listenAnimation == null && listenAnimationFacotry != null)
                {
                    listenAnimation = listenAnimationFacotry.NewListenAnimation();
                    listenAnimation.AnimationListener = this;
                    listenAnimation.PlayAnimation();
                }

                if (soundProcessor.ShouldStopRecording)
                {
                    TimePoint timePoint = DebugHelper.Watch("speech")["stop"].Mark();
                    timePoint.LogMillis("ShouldStopRecording");

                    if (listenAnimation != null)
                    {
                        listenAnimation.StopListening();
                        listenAnimation = null;
                    }

                    if (speechAnimation != null)
                    {
                        speechAnimation.SpeechStarted();
                    }

                    if (talkAnimationFactory != null)
                    {
                        ITalkAnimation talkAnimation = talkAnimationFactory.NewTalkAnimation();
                        talkAnimation.PlayAnimation();
                    }
                }
            }
            else if (listenAnimation != null)
            {
                listenAnimation.Quit();
                listenAnimation = null;
            }

        }

        public bool CanFlushAnimation
        {
            get {
                return Renrebex.Core.Gamelogic.StateManager.Instance != null || soundProcessor.DidDetectSound;
            }
        }

        /// <summary>
        /// Gives a new talk animation only when a state exists and speech was detected; the as-cast
        /// yields null for any other animation type. The result is also kept in
        /// stoppedTalkAnimation.
        /// </summary>
        public DefaultTalkAnimation FlushTalkAnimation()
        {
            if (Renrebex.Core.Gamelogic.StateManager.Instance != null && Renrebex.Core.Gamelogic.StateManager.Instance.CurrentState != null && soundProcessor.DidDetectSound)
            {
                ITalkAnimationFactory talkAnimationFactory = Renrebex.Core.Gamelogic.StateManager.Instance.CurrentState.TalkAnimationFactory;
                return (stoppedTalkAnimation = talkAnimationFactory != null ? (talkAnimationFactory.NewTalkAnimation() as DefaultTalkAnimation) : null);
            }

            return null;
        }

        /// <summary>
        /// Clears the processor first so a new session never carries earlier speech, and forgets
        /// any flushed talk animation before the microphone is re-evaluated.
        /// </summary>
        public void StartListener()
        {
            ClearSPBuffer();
            pauseListener = false;

            stoppedTalkAnimation = null;

            UpdateListenerState();
        }

        /// <summary>
        /// Returns early when already paused, whereas PauseListener always re-evaluates the
        /// microphone.
        /// </summary>
        public void StopListener()
        {
            if (pauseListener)
                return;

            pauseListener = true;

            UpdateListenerState();
        }

        public void ResumeListener()
        {
            pauseListener = false;
            UpdateListenerState();
        }

        public void PauseListener()
        {
            pauseListener = true;
            UpdateListenerState();
        }

        /// <summary>
        /// Null when the processor is inactive or holds nothing; otherwise processed audio trimmed
        /// of trailing silence.
        /// </summary>
        public short[] ReadSPData()
        {
            return soundProcessor.Read();
           
        }

        public void ClearSPBuffer()
        {
            soundProcessor.Clear();
        }

        /// <summary>
        /// Besides changing the rate, this clears captured audio and detection state in the
        /// processor.
        /// </summary>
        public void ResetProcessorSampleRateToMicrophone()
        {
            if (microphone != null)
            {
                PlatformPCL.Sound.WaveSoundFormat waveFormat = microphone.WaveSoundFormat;
                soundProcessor.ChangeSoundProcessingSampleRate(microphone.WaveSoundFormat.SampleRate);
            }
        }
        protected PlatformPCL.Sound.Microphone microphone;
        protected SoundProcessor soundProcessor;
        /// <summary>
        /// The listen animation playing for the current detection, or null when none is running.
        /// </summary>
        protected IListenAnimation listenAnimation;

        protected int nDisabled;
        private DefaultTalkAnimation stoppedTalkAnimation;

        private int nSilenceRequests = 1;

        public static int silenceCountMax = -1;
        public static double silenceNormFactor = -1;

        /// <summary>
        /// Starting at int.MinValue lets the first comparison with Environment.TickCount pass, so
        /// audio is kept from the start.
        /// </summary>
        private long listenAgainTime = int.MinValue;

        /// <summary>
        /// Guards the resets and the snapshot of memoryStream in OnBufferReady.
        /// </summary>
        private object memoryStreamLock = new object();
        private MemoryStream memoryStream = new MemoryStream();
    }
}
