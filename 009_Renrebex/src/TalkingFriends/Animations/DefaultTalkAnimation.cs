/*
 * Builds a lip-sync animation from one recorded speech buffer. The constructor takes the samples,
 * either passed in or read and cleared from the engine's default listener, then calls Setup. Setup
 * turns amplitude chunks from the listener's current sound processor into one mouth image per
 * animation frame, appends three frame-0 images and attaches the audio to the first element. The
 * OnEntry, OnFinished and OnExit overrides track whether playback reached its end, and OnExit
 * tells the speech animation that speech is over.
 */
using System;
using Renrebex.Core;
using Renrebex.Core.Animations;
using PlatformPCL.Diagnostics;

namespace Renrebex.TalkingFriends.Animations
{
    public class DefaultTalkAnimation : AnimationBase, ITalkAnimation
    {

        protected ISpeechAnimation speechAnimation;
        /// <summary>
        /// Raw 16-bit samples; when null, Setup adds no frames and no sound.
        /// </summary>
        protected short[] audioBuffer;

        protected int lastCycle;
        /// <summary>
        /// True only between OnFinished and the next OnExit or OnEntry, both of which reset it.
        /// </summary>
        protected bool haveFinishedNormally;

        public DefaultTalkAnimation(ISpeechAnimation speechAnimation) : this(speechAnimation, null) {}

        public DefaultTalkAnimation(ISpeechAnimation speechAnimation, short[] speechAudioBuffer)
        {
            if (speechAnimation == null)
            {
                throw new Exception("speechAnimation must not be null");
            }
            this.speechAnimation = speechAnimation;
            name = speechAnimation.SpeechAnimationImage;
            Priority = 40;
            killListener = true;

            // With no buffer given, the listener's recorded data is taken and its buffer cleared,
            // so the next talk animation does not reuse the same samples.
            if (speechAudioBuffer == null)
            {
                //read internally
                this.audioBuffer = Engine.Instance.DefaultListener.ReadSPData();
                Engine.Instance.DefaultListener.ClearSPBuffer();
            }
            else
            {
                //read externally
                this.audioBuffer = speechAudioBuffer;
            }

            // Setup is virtual and runs from this constructor, so a subclass override executes
            // before the subclass constructor body has set its own fields.
            Setup();
        }

        public short[] Speech
        {
            get
            {
                return audioBuffer;
            }
        }

        public int LastCycle
        {
            get
            {
                return lastCycle;
            }
        }

        public ISpeechAnimation SpeechAnimation
        {
            get
            {
                return speechAnimation;
            }
        }

        /// <summary>
        /// Gets the animation frame for audio data.
        /// </summary>
        /// <returns>The animation frames for audio.</returns>
        /// <param name="soundBuffer">The audio data.</param>
        protected virtual int[] AnimationFramesForSound(short[] soundBuffer)
        {
            // Frame count is the audio's length in seconds times the frame rate, truncated; e.g.
            // 32000 samples at 16000 Hz and 25 fps give 50 frames.
            int animLength = (int)((float)(Engine.Instance.GetFPS * soundBuffer.Length) / (float)AppConfiguration.AudioSampleRate);
            int[] soundResult = new int[animLength];
            int[] audioAmplitudeChunks = Engine.Instance.DefaultListener.CurrentSoundProcessor.GetAudioAmplitudeChunks();
            for (int i = 0; i < animLength; i++)
            {
                // Frames are spread proportionally over the chunk array, so with 50 frames and 100
                // chunks frame i reads chunk 2*i; the chunks come from the listener's processor,
                // not from soundBuffer.
                int audioNum = audioAmplitudeChunks[(int)((float)i / (float)animLength * audioAmplitudeChunks.Length)];

                soundResult[i] = NormalisedMouthIndex(audioNum);
            }

            return soundResult;
        }

        /// <summary>
        /// Maps an amplitude to a mouth image index: below 4000 gives 0, 4000 to 10023 gives
        /// amplitude/1024 (3 to 9), and 10024 and up gives 10 plus one per further 4400, capped at
        /// 15; e.g. 7000 gives 6 and 20000 gives 12.
        /// </summary>
        private int NormalisedMouthIndex(int audioNum)
        {
            if (audioNum < 4000)
            {
                audioNum = 0;
            }
            else if (audioNum < 10024)
            {
                audioNum = Math.Abs(audioNum) / 1024;
            }
            else
            {
                audioNum = (Math.Abs(audioNum) - 10024) / 4400;
                audioNum += 10;

                if (audioNum > 15)
                {
                    audioNum = 15;
                }
            }

            // Only the quiet band can reach this branch, so silence gets an index from
            // Engine.Rand(1, 4) instead of a fixed 0.
            if (audioNum < 3)
            {
                audioNum = Engine.Instance.Rand(1, 4);
            }

            return audioNum;
        }

        protected virtual void Setup()
        {
            TimePointStopwatch stopwatch = DebugHelper.Watch("speech");
            if (audioBuffer == null)
            {
                stopwatch["readSPData"].Mark().LogMillis("SpeechAnimation no data");
                return;
            }
            stopwatch["readSPData"].Mark().LogMillis("SpeechAnimation ReadSPData");

            int[] animFrames = AnimationFramesForSound(audioBuffer);
            foreach (int animFrame in animFrames)
            {
                // Each computed index is added as a one-image range, so the frames follow the
                // amplitude sequence in order.
                AddImagesFromAnimation(SpeechAnimation.SpeechAnimationImage, animFrame, animFrame, false);
            }
            AddImagesFromAnimationNTimes(SpeechAnimation.SpeechAnimationImage, 0, 3);

            if (animationElements.Count > 0) {
                // Two bytes per sample, because BlockCopy counts bytes, not shorts.
                byte[] bufferBytes = new byte[audioBuffer.Length * 2];
                Buffer.BlockCopy(audioBuffer, 0, bufferBytes, 0, bufferBytes.Length);
                animationElements[0].LoadSound(bufferBytes, AppConfiguration.AudioSampleRate);
            }
        }

        public override void OnEntry()
        {
            base.OnEntry();
            haveFinishedNormally = false;
        }

        public override void OnExit()
        {
            base.OnExit();
            // Runs on every exit, whether or not playback finished.
            SpeechAnimation.SpeechFinished();
            haveFinishedNormally = false;
        }

        public override void OnFinished()
        {
            base.OnFinished();
            haveFinishedNormally = true;
        }

        public override void OnCycle(int cycle)
        {
            base.OnCycle(cycle);
            lastCycle = cycle;
        }

        public override bool PlayAnimation()
        {
            return base.PlayAnimation();
        }

        public override void Quit()
        {
            base.Quit();
        }

    }
}
