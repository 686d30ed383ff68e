/*
 * Plays one SoundEffect through an XAudio2 SourceVoice. Loop and play regions are stored
 * internally as sample counts and exposed as seconds. Play writes those regions onto the effect's
 * AudioBuffer, takes a voice from a static pool keyed by WaveFormat or creates one, then submits
 * and starts it. Pause, Stop, Dispose and the end of the buffer all return the voice through
 * PoolVoice, which drains it and re-queues it after a short delay. The playing and paused flags
 * are changed under a lock on the instance. The pool is guarded by a lock on the pool dictionary,
 * and Play takes that lock around EnsureVoice, which locks it again.
 */
using SharpDX;
using SharpDX.IO;
using SharpDX.Multimedia;
using SharpDX.XAudio2;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Renrebex.Core.Sound
{
    public partial class SoundEffectInstance : IDisposable
    {
        #region Variables

        // -------------------------------------------------------------------
        #region Sound variables

        SoundEffect effect;
        /// <summary>
        /// Null whenever no playback is active, because every stop path hands the voice back to the
        /// pool.
        /// </summary>
        SourceVoice voice;

        /// <summary>
        /// Shared across all instances; a voice can only be reused for a buffer of the same format
        /// it was created with.
        /// </summary>
        static Dictionary<WaveFormat, Queue<SourceVoice>> voicePool = new Dictionary<WaveFormat, Queue<SourceVoice>>();

        #endregion

        // -------------------------------------------------------------------
        #region State variables

        bool isPlaying = false;
        bool isPaused = false;
        bool isLooping = false;

        #endregion

        // -------------------------------------------------------------------
        #region Time variables 

        int loopStart = 0;
        /// <summary>
        /// Zero means no loop; Play checks this to choose between looping and playing once.
        /// </summary>
        int loopDuration = 0;
        /// <summary>
        /// A buffer sample position saved by Pause and consumed by the next Play(true).
        /// </summary>
        int pausePosition = 0;

        /// <summary>
        /// Total samples in the effect, computed in SetData; PlayStart and PlayDuration clamp
        /// against it.
        /// </summary>
        int audioSamples = 0;

        int playStart = 0;
        int playDuration = 0;

        /// <summary>
        /// SamplesPlayed snapshot taken right after Start; a pooled voice keeps counting across
        /// uses, so positions subtract this value.
        /// </summary>
        long voiceStateStartPosition = 0;

        /// <summary>
        /// Buffer sample at which the current voice started playing.
        /// </summary>
        int voicePlayBegin = 0;

        #endregion

        #endregion

        // -------------------------------------------------------------------

        #region Events

        public event SoundEffectInstanceDelegate OnPlay;
        public event SoundEffectInstanceDelegate OnStop;
        public event SoundEffectInstanceDelegate OnPause;
        public event SoundEffectInstanceDelegate OnResume;
        public event SoundEffectInstanceDelegate OnLoopStop;
        #endregion

        // -------------------------------------------------------------------

        #region Public variables and properties

        public SoundEffect Effect
        {
            get { return effect; }
        }

        #region Record parameters

        public bool Record { get; set; }

        #endregion

        #region Volume

        float volume = 1.0f;

        public float Volume
        {
            get
            {
                return volume;
            }

            set
            {
                volume = value;
                if (voice != null)
                {
                    // Applied at once to an active voice; otherwise the stored value is used by
                    // the next Play.
                    voice.SetVolume(value);
                }
            }
        }

        #endregion

        #region Loop parameters

        public float LoopStart
        {
            get { return (float)loopStart / (float)effect.Format.SampleRate; }
            set
            {
                // Changes are ignored while playing because the loop is only written to the buffer
                // when Play starts.
                if (isPlaying)
                    return;

                // Seconds to samples: 0.5 at 48000 Hz gives 24000.
                loopStart = (int)(value * effect.Format.SampleRate);

                if (loopStart < 0)
                {
                    loopStart = 0;
                }
                else if (loopStart > effect.AudioSamples)
                {
                    loopStart = effect.AudioSamples;
                }

                // The loop is shortened so it never runs past the end of the sound.
                if (loopStart + loopDuration > effect.AudioSamples)
                {
                    loopDuration = effect.AudioSamples - loopStart;
                }
            }
        }

        public float LoopDuration
        {
            get { return (float)loopDuration / (float)effect.Format.SampleRate; }
            set
            {
                if (isPlaying)
                    return;

                loopDuration = (int)(value * effect.Format.SampleRate);

                // A negative or overlong value becomes the whole remainder after loopStart; at
                // 48000 samples total with loopStart 30000, that is 18000.
                if ((loopDuration < 0) || (loopDuration + loopStart > effect.AudioSamples))
                {
                    loopDuration = effect.AudioSamples - loopStart;
                }
            }
        }

        public bool IsLooping
        {
            get { return isLooping; }
        }

        #endregion

        #region Play parameters
        public float PlayStart
        {
            // Stored in samples and exposed in seconds, like the setter's input.
            get { return effect != null ? (float)playStart / (float)effect.Format.SampleRate : 0; }
            set
            {
                if (effect == null || isPlaying)
                    return;

                playStart = (int)(value * effect.Format.SampleRate);

                // PlayDuration is clamped here so the play region stays inside the sound.
                if (playDuration + playStart > audioSamples)
                {
                    // Example: 96000 samples, PlayStart 1 s at 48000 Hz gives 48000; an earlier
                    // duration of 72000 is cut to 48000.
                    playDuration = audioSamples - playStart;
                }
            }
        }

        public float PlayDuration
        {
            get { return effect != null ? (float)playDuration / (float)effect.Format.SampleRate : 0; }
            set
            {
                if (effect == null || isPlaying)
                    return;

                playDuration = (int)(value * effect.Format.SampleRate);

                // Zero makes XAudio2 play from PlayStart to the end of the buffer.
                if (playDuration < 0)
                {
                    playDuration = 0;
                    return;
                }

                if (playDuration + playStart > audioSamples)
                {
                    playDuration = audioSamples - playStart;
                }
            }
        }

        public float PlayedDuration
        {
            get
            {
                if (effect != null && voice != null)
                {
                    // Returns -1 when there is no active voice, which separates "not playing" from
                    // a real zero.
                    return (float)(voice.State.SamplesPlayed - voiceStateStartPosition) / (float)effect.Format.SampleRate;
                }
                return -1;
            }
        }

        public bool IsPlaying
        {
            get { return isPlaying; }
        }

        public float Position
        {
            get
            {
                var voice = this.voice;
                var effect = this.effect;
                if (voice != null && effect != null && effect.Format != null)
                {

                    // Counts samples played since this voice started, independent of where in the
                    // buffer it started.
                    var result = voice.State.SamplesPlayed - voiceStateStartPosition;

                    if (loopDuration > 0)
                    {
                        if (result <= loopStart)
                        {
                            return (float)result / (float)effect.Format.SampleRate;
                        }
                        else
                        {
                            // Looped time is folded back into the loop: loopStart 1000,
                            // loopDuration 500 and 1700 played give 1000 + 700 % 500 = 1200
                            // samples.
                            return (float)(loopStart + ((result - loopStart) % loopDuration)) / (float)effect.Format.SampleRate;
                        }
                    }
                    return (float)result / (float)effect.Format.SampleRate;
                }
                return 0f;
            }
        }
        #endregion 

        #endregion

        // -------------------------------------------------------------------

        #region Public functions

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="SoundEffectInstance"/> class.
        /// </summary>
        internal SoundEffectInstance()
            : this(null)
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SoundEffectInstance"/> class.
        /// </summary>
        internal SoundEffectInstance(SoundEffect soundEffect)
        {
            // With a null effect the instance has no data, and Play throws until SetData is
            // called.
            if (soundEffect != null)
            {
                SetData(soundEffect);
            }

            Record = false;
        }

        /// <summary>
        /// Sets the sound data of SoundEffectInstance
        /// </summary>
        internal void SetData(SoundEffect effect)
        {
            this.effect = effect;

            if (effect != null)
            {
                // Uses the same bytes-per-sample division as SoundEffect.AudioSamples.
                audioSamples = effect.Buffer.AudioBytes / (effect.Format.BitsPerSample / 8);
            }
            else
            {
                audioSamples = 0;
            }
        }

        #endregion


        #region Play / Stop / Pause / Resume / Pooling

        /// <summary>
        /// Sets the sound voice (only used internaly)
        /// </summary>
        private void EnsureVoice()
        {
            lock (voicePool)
            {
                // An instance keeps its voice until it is pooled, so repeated calls do not take a
                // second one.
                if (voice == null)
                {
                    if (voicePool.Count > 0 && effect.Format != null)
                    {
                        // Only a queue for the exact format is used; when none exists or it is
                        // empty, a new voice is created.
                        if (voicePool.ContainsKey(effect.Format))
                        {
                            Queue<SourceVoice> queue = voicePool[effect.Format];
                            if (queue.Count > 0)
                            {
                                voice = queue.Dequeue();
                            }
                        }

                        if (voice == null)
                        {
                            voice = new SourceVoice(SoundManager.Instance.XAudio, effect.Format);
                        }
                    }
                    else if (effect != null && effect.Format != null)
                    {
                        voice = new SourceVoice(SoundManager.Instance.XAudio, effect.Format);
                    }
                    else
                    {
                        throw new Exception("Sound instance has no SoundEffect");
                    }
                    // Subscribed on every fresh assignment because PoolVoice unsubscribes before a
                    // voice goes back to the pool.
                    voice.BufferEnd += OnVoiceBufferEnd;
                }
            }
        }

        /// <summary>
        /// Stops the sound and adds the vice to the pool for reuse
        /// </summary>
        private void PoolVoice()
        {
            System.Threading.Monitor.Enter(voicePool);
            try
            {
                if (voice != null && effect != null)
                {
                    // The handler is removed first, so the buffer-end events raised by stopping
                    // and flushing do not re-enter this instance.
                    voice.BufferEnd -= OnVoiceBufferEnd;
                    voice.ExitLoop();
                    voice.Stop();
                    voice.FlushSourceBuffers();
                    // If buffers are still queued after the flush, the voice is started and
                    // stopped once more and flushed again to empty it before reuse.
                    if (voice.State.BuffersQueued > 0)
                    {
                        voice.Start();
                        voice.Stop();
                        voice.FlushSourceBuffers();
                    }
                    SoundEffectInstance.AddVoiceToPoolWithDelay(voice, effect.Format);
                    // Cleared so the next Play takes a voice through EnsureVoice instead of one
                    // that is already queued for reuse.
                    voice = null;
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(voicePool);
            }
        }

        /// <summary>
        /// The voice only reaches the queue after the delay, 100 ms by default, so another instance
        /// cannot pick it up immediately after it was stopped.
        /// </summary>
        private static async void AddVoiceToPoolWithDelay(SourceVoice voice, WaveFormat format, int delay = 100)
        {
            await Task.Delay(delay);
            lock (SoundEffectInstance.voicePool)
            {
                Queue<SourceVoice> queue = null;
                if (SoundEffectInstance.voicePool.ContainsKey(format))
                {
                    queue = SoundEffectInstance.voicePool[format];
                }
                else
                {
                    // The queue for a format is created the first time a voice of that format is
                    // returned.
                    queue = new Queue<SourceVoice>();
                    SoundEffectInstance.voicePool.Add(format, queue);
                }
                queue.Enqueue(voice);
            }
        }

        /// <summary>
        /// Starts the sound from PlayStart position
        /// </summary>
        public bool Play()
        {
            // OnPlay is raised only when playback really started; a call made while already
            // playing returns false.
            if (Play(false))
            {
                if (OnPlay != null)
                {
                    OnPlay(this);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Starts the sound (used for resume and play)
        /// </summary>
        /// <param name="resume">determines if the sound should start from PauseStart position or from PlayStart position</param>
        private bool Play(bool resume)
        {
            lock (this)
            {
                if (isPlaying)
                {
                    return false;
                }

                // The flag is set under the lock before any work, so a concurrent second Play sees
                // it and returns false.
                isPlaying = true;
                isPaused = false;
            }

            if (effect == null)
            {
                throw new Exception("Invalid state, SoundEffectInstance has no soundeffect");
            }

            var buffer = effect.Buffer;
            var format = effect.Format;

            // These settings go onto the effect's one AudioBuffer, which all instances of that
            // effect share, so they are rewritten before each submit.
            buffer.LoopBegin = loopStart;
            buffer.LoopLength = loopDuration;

            if (buffer.LoopLength > 0)
            {
                // 255 is XAudio2's infinite loop count; the loop runs until ExitLoop.
                buffer.LoopCount = 255;
                isLooping = true;
            }
            else
            {
                buffer.LoopCount = 0;
                isLooping = false;
            }

            if (resume)
            {
                // pausePosition is a sample position in the buffer.
                buffer.PlayBegin = pausePosition;
                // Plays the rest of the play region: playStart 1000, playDuration 4000 and a pause
                // at 3000 give 2000 samples; with no duration set, 0 plays to the end.
                buffer.PlayLength = playDuration > 0 ? Math.Max(0, playStart + playDuration - pausePosition) : 0;
                pausePosition = 0;
            }
            else
            {
                buffer.PlayBegin = playStart;
                buffer.PlayLength = playDuration;
            }
            // Kept so Pause can turn the voice's relative sample count back into a buffer
            // position.
            voicePlayBegin = buffer.PlayBegin;

            lock (voicePool)
            {
                EnsureVoice();

                if (voice != null)
                {
                    voice.SubmitSourceBuffer(buffer, effect.PacketInfo);
                    voice.SetVolume(Volume);

                    voice.Start();
                    // Read after Start so that Position and PlayedDuration begin at zero for this
                    // playback.
                    voiceStateStartPosition = voice.State.SamplesPlayed;
                }
            }

            return true;
        }

        /// <summary>
        /// Triggers after SourceVoice has been stoped
        /// </summary>
        private void OnVoiceBufferEnd(System.IntPtr obj)
        {
            // Does nothing while isLooping is set; once StopLooping clears it, the end of the
            // buffer pools the voice and raises OnStop.
            if (isLooping)
            {
                return;
            }
            PoolVoice();

            lock (this)
            {
                // OnStop is raised only if no Stop or Pause already ended this playback, so it is
                // not raised twice.
                if (isPlaying)
                {
                    if (OnStop != null)
                    {
                        OnStop(this);
                    }

                    isPlaying = false;
                    isPaused = false;
                }
            }
        }

        /// <summary>
        /// Pauses the sound
        /// </summary>
        public void Pause()
        {
            lock (this)
            {
                if (!isPlaying)
                {
                    return;
                }

                isPlaying = false;
                isPaused = true;

                // Buffer position reached: voicePlayBegin 2000 plus 1500 played gives 3500; with
                // loopStart 1000 and loopDuration 2000, it folds to 1000 + 2500 % 2000 = 1500.
                long pauseSamples = voice.State.SamplesPlayed - voiceStateStartPosition + voicePlayBegin;
                if (loopDuration > 0 && pauseSamples >= loopStart + loopDuration)
                {
                    pauseSamples = loopStart + (pauseSamples - loopStart) % loopDuration;
                }
                pausePosition = (int)pauseSamples;

                // The voice is released on pause; Resume takes a voice again and resubmits the
                // buffer from pausePosition.
                PoolVoice();

                if (OnPause != null)
                {
                    OnPause(this);
                }
            }
        }

        /// <summary>
        /// Resumes playing the sound
        /// </summary>
        public void Resume()
        {
            lock (this)
            {
                // Only a paused instance resumes, so calling Resume on a stopped or playing
                // instance does nothing.
                if (!isPaused)
                {
                    return;
                }

                // Play(true) locks the instance again, which is allowed because the same thread
                // already holds this lock.
                if (Play(true))
                {
                    if (OnResume != null)
                    {
                        OnResume(this);
                    }
                }
            }
        }

        /// <summary>
        /// Stops the sound
        /// </summary>
        public void Stop()
        {
            lock (this)
            {
                // A paused instance is not playing, so Stop returns here without effect.
                if (!isPlaying)
                {
                    return;
                }

                if (voice != null)
                {
                    if (OnStop != null)
                    {
                        OnStop(this);
                    }
                    voice.Stop();
                }

                // Reset so a later resume-style start cannot reuse a stale position.
                pausePosition = 0;
                isPlaying = false;
                isLooping = false;

                PoolVoice();
            }
        }

        /// <summary>
        /// Stops the loop
        /// </summary>
        public void StopLooping()
        {
            lock (this)
            {
                if (!isPlaying || !IsLooping)
                {
                    return;
                }

                isLooping = false;
                // ExitLoop lets the current loop pass finish and then plays the remainder of the
                // buffer; with isLooping cleared, the buffer-end handler then stops the instance.
                voice.ExitLoop();

                if (OnLoopStop != null)
                {
                    OnLoopStop(this);
                }
            }
        }
        #endregion

        #region SoundEffectInstance Dispose

        /// <summary>
        /// Returns the voice to the voice pool and sets variables to null - to be garbage collected
        /// </summary>
        public void Dispose()
        {
            // The voice goes back to the pool without raising OnStop or any other event.
            PoolVoice();

            effect = null;
            isPlaying = false;
            isPaused = false;

            voice = null;
        }
        #endregion

        #endregion
    }
}
