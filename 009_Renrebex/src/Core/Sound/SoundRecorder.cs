/*
 * Records the timeline of sound effects played during a session and renders it into one mixed byte
 * buffer. Playback hooks create and update a SoundInfo for each playing instance, with every
 * position kept as an interleaved sample count taken from a frame counter that IncreaseFrame
 * advances once per frame. StartRecording rebases sounds already playing so they begin at
 * recording frame 0. StopRecording closes open loops and drops all tracking.
 * GetRecordedSoundBuffer then cuts each recorded sound's samples out of its effect stream,
 * unrolling loops, and hands them to a SoundMixer. The same SoundInfo object is shared by the
 * playing map and the recorded list, so durations set after a sound is recorded still reach the
 * mix.
 */
using System;
using System.Collections.Generic;
using System.IO;

using Renrebex.Core.Recording;
using Renrebex.Core.SoundProcessing;

namespace Renrebex.Core.Sound
{
    class SoundRecorder
    {
        /// <summary>
        /// Created lazily by Instance; the accessor has no locking.
        /// </summary>
        private static SoundRecorder instance;
        /// <summary>
        /// Sounds currently tracked; an entry leaves when its audio ends, when it is stopped, or
        /// when recording stops.
        /// </summary>
        private Dictionary<SoundEffectInstance, SoundInfo> playingSoundEffects = new Dictionary<SoundEffectInstance, SoundInfo>();
        /// <summary>
        /// SoundInfo objects mixed by GetRecordedSoundBuffer; filled only while recording and
        /// cleared by StartRecording.
        /// </summary>
        private List<SoundInfo> sounds = new List<SoundInfo>();
        /// <summary>
        /// Removals collected during IncreaseFrame, because the dictionary can't be changed while
        /// it is being enumerated.
        /// </summary>
        private List<SoundEffectInstance> soundsToRemove = new List<SoundEffectInstance>();
        private bool recording;
        /// <summary>
        /// Frames since Reset or StartRecording; multiplied by SamplesPerFrame to give sample
        /// positions.
        /// </summary>
        private long frame;

        #region Construction
        // Singleton accessor
        internal static SoundRecorder Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new SoundRecorder();
                }

                return instance;
            }
        }

        private SoundRecorder()
        {
        }
        #endregion

        private static int SamplesPerFrame(SoundEffectInstance sound)
        {
            return SamplesPerFrame(sound.Effect);
        }

        private static int SamplesPerFrame(SoundEffect sound)
        {
            // The rate-to-FPS ratio is truncated before multiplying by channels, so 44100 Hz at 60
            // FPS in stereo gives 735 * 2 = 1470 interleaved samples per frame.
            return (int)((float)sound.Format.SampleRate / (float)Engine.Instance.GetFPS) * sound.Format.Channels;
        }

        private void RemoveWaitingSounds()
        {
            if (soundsToRemove.Count > 0)
            {
                for (int i = 0, count = soundsToRemove.Count; i < count; ++i)
                {
                    playingSoundEffects.Remove(soundsToRemove[i]);
                }

                soundsToRemove.Clear();
            }
        }

        /// <summary>
        /// Advances the clock and retires sounds whose audio has fully played, setting their
        /// Duration so the mix knows where to cut. A looping sound whose loop was never released is
        /// never retired here.
        /// </summary>
        internal void IncreaseFrame()
        {
            ++frame;

            if (playingSoundEffects.Count > 0)
            {
                foreach (var pair in playingSoundEffects)
                {
                    var info = pair.Value;

                    var position = (int)(frame * SamplesPerFrame(pair.Key) - info.Start);

                    if (info.LoopDuration > 0 && info.LoopStopped > 0)
                    {
                        // Whole loop passes completed before release; LoopStopped 11000, LoopStart
                        // 1000, PlayStart 0 and LoopDuration 4000 give floor(2.5) = 2.
                        var iterationsCount = (int)Math.Floor((double)(info.LoopStopped - info.LoopStart - info.PlayStart) / (double)info.LoopDuration);

                        // Samples after the loop end, which play once after the loop is released.
                        var restDuration = info.Effect.AudioSamples * info.Effect.Format.Channels - (info.LoopStart + info.LoopDuration);
                        var duration = info.LoopStart + info.LoopDuration * iterationsCount + restDuration;

                        if (position >= duration)
                        {
                            info.Duration = duration;
                            soundsToRemove.Add(pair.Key);
                        }
                    }
                    else if (info.LoopDuration <= 0)
                    {
                        var duration = info.Effect.AudioSamples * info.Effect.Format.Channels;
                        if (position >= duration)
                        {
                            info.Duration = duration;
                            soundsToRemove.Add(pair.Key);
                        }
                    }
                }

                // Applied after the foreach so the dictionary isn't modified mid-enumeration.
                RemoveWaitingSounds();
            }
        }

        internal void Reset()
        {
            frame = 0;
        }

        /// <summary>
        /// Null and already-tracked instances are ignored, so a repeated play call doesn't restart
        /// a sound's timeline.
        /// </summary>
        internal void OnSoundPlayed(SoundEffectInstance sound)
        {
            if (sound != null)
            {
                if (!playingSoundEffects.ContainsKey(sound))
                {
                    var info = new SoundInfo();
                    info.Effect = sound.Effect;
                    info.Start = (int)frame * SamplesPerFrame(sound.Effect);
                    // Seconds become interleaved sample counts: 0.5 s at 44100 Hz in stereo
                    // becomes 22050 * 2 = 44100.
                    info.PlayStart = (int)(sound.PlayStart * sound.Effect.Format.SampleRate) * sound.Effect.Format.Channels;
                    info.LoopStart = (int)(sound.LoopStart * sound.Effect.Format.SampleRate) * sound.Effect.Format.Channels;
                    info.LoopDuration = (int)(sound.LoopDuration * sound.Effect.Format.SampleRate) * sound.Effect.Format.Channels;
                    // -1 marks a loop not yet released and a length not yet known.
                    info.LoopStopped = -1;
                    info.Duration = -1;
                    playingSoundEffects.Add(sound, info);

                    // Sounds that were already playing when recording began are added by
                    // StartRecording instead.
                    if (recording)
                    {
                        sounds.Add(info);
                    }
                }
            }
        }

        /// <summary>
        /// Stores the samples elapsed since Start as the final Duration and stops tracking; a
        /// recorded info stays in the recorded list.
        /// </summary>
        internal void OnSoundStopped(SoundEffectInstance sound)
        {
            if (sound != null && playingSoundEffects.ContainsKey(sound))
            {
                var info = playingSoundEffects[sound];
                info.Duration = (int)(frame * SamplesPerFrame(sound.Effect) - info.Start);
                playingSoundEffects.Remove(sound);
            }
        }

        /// <summary>
        /// The sound stays tracked so IncreaseFrame can later find the end of the tail after the
        /// loop.
        /// </summary>
        internal void OnSoundLoopingStopped(SoundEffectInstance sound)
        {
            if (sound != null && playingSoundEffects.ContainsKey(sound))
            {
                var info = playingSoundEffects[sound];
                info.LoopStopped = (int)(frame * SamplesPerFrame(sound.Effect) - info.Start);
            }
        }

        /// <summary>
        /// Sets Start to 0 and PlayStart to the point each playing sound has reached, so the mix
        /// resumes it mid-audio.
        /// </summary>
        internal void StartRecording()
        {
            recording = true;
            sounds.Clear();

            if (playingSoundEffects.Count > 0)
            {
                foreach (var pair in playingSoundEffects)
                {
                    var sound = pair.Value;
                    // Uses the old frame, which is why frame is reset only at the end.
                    var position = (int)(frame * SamplesPerFrame(sound.Effect) - sound.Start);
                    sound.Start = 0;

                    if (pair.Key.LoopDuration > 0)
                    {
                        float iterationsCount = 0;
                        if (sound.LoopStopped < 0)
                        {
                            iterationsCount = (position - sound.PlayStart - sound.LoopStart) / ((float)sound.LoopDuration);
                        }
                        else
                        {
                            iterationsCount = (sound.LoopStopped - sound.PlayStart - sound.LoopStart) / ((float)sound.LoopDuration);
                        }

                        // The fractional part gives the offset inside the loop: position 11000,
                        // PlayStart 0, LoopStart 1000 and LoopDuration 4000 give 2.5 passes, an
                        // offset of 2000, and a new PlayStart of 3000.
                        var floatCount = iterationsCount - (float)Math.Truncate(iterationsCount);

                        var restDuration = (int)(floatCount * sound.LoopDuration);

                        sound.PlayStart = sound.LoopStart + restDuration;

                        if (sound.LoopStopped > 0)
                        {
                            var loopDuration = sound.PlayStart + sound.LoopStart + (int)(iterationsCount * sound.LoopDuration);
                            var rest = position - loopDuration;

                            if (rest > 0)
                            {
                                sound.PlayStart += rest;
                                sound.PlayStart = Math.Min(sound.PlayStart, sound.Effect.AudioSamples * sound.Effect.Format.Channels);
                            }
                        }
                    }
                    else
                    {
                        // A sound started at frame 10 with 1470 samples per frame gives position
                        // 44100 at frame 40, capped at the effect's total interleaved samples.
                        sound.PlayStart = Math.Min(position, sound.Effect.AudioSamples * sound.Effect.Format.Channels);
                    }

                    sounds.Add(sound);
                }
            }

            // Later Start values are measured from the start of the recording.
            frame = 0;
        }

        /// <summary>
        /// Looping sounds still open get their elapsed samples as Duration. All tracking is then
        /// dropped, so later stop events for these instances do nothing. Non-looping sounds left at
        /// -1 are rendered at AudioSamples length.
        /// </summary>
        internal void StopRecording()
        {
            recording = false;

            foreach (var pair in playingSoundEffects)
            {
                SoundInfo info = pair.Value;
                if (info.LoopDuration > 0 && info.Duration < 0)
                {
                    pair.Value.Duration = (int)(frame * SamplesPerFrame(info.Effect) - info.Start);
                }
            }

            playingSoundEffects.Clear();
        }

        /// <summary>
        /// Builds one buffer for each recorded sound and mixes them into a memory stream; a sound
        /// whose buffer can't be built is left out.
        /// </summary>
        internal byte[] GetRecordedSoundBuffer()
        {
            MemoryStream stream = new MemoryStream();
            SoundMixer soundMixer = new SoundMixer(stream);

            foreach (var info in sounds)
            {
                ShortSampleBuffer buffer = CreateSoundBufferFromInfo(info);

                if (null != buffer)
                {
                    soundMixer.Add(buffer);
                }
            }

            soundMixer.Process();

            byte[] buff = stream.ToArray();
            stream.Dispose();
            soundMixer = null;

            return buff;
        }

        /// <summary>
        /// Returns null for null info or for any exception while reading, and
        /// GetRecordedSoundBuffer skips such sounds.
        /// </summary>
        private ShortSampleBuffer CreateSoundBufferFromInfo(SoundInfo info)
        {
            if (info == null)
            {
                return null;
            }

            byte[] buffer = null;
            var samplesPerFrame = SamplesPerFrame(info.Effect);
            // Bytes per sample, such as 2 for 16-bit audio; sample counts are multiplied by this
            // to get stream and buffer offsets.
            var sampleByteSize = info.Effect.Format.BitsPerSample / 8;

            // A positive Duration is used as is, zero becomes one frame of samples, and a negative
            // one falls back to the effect's AudioSamples.
            var duration = info.Duration > 0 ? info.Duration : (info.Duration == 0 ? samplesPerFrame : info.Effect.AudioSamples);

            int i = 0;
            bool positionChanged = false;

            int loopEnd = info.LoopDuration + info.LoopStart;

            int read = 0;
            int availableSpace = 0;
            int readCount = 0;
            try
            {
                int bufferSize = duration * sampleByteSize;
                buffer = new byte[bufferSize];

                var stream = info.Effect.Buffer.Stream;
                stream.Seek(info.PlayStart * sampleByteSize, SeekOrigin.Begin);

                // non looping sound, read all and break the loop
                if (info.LoopDuration <= 0)
                {
                    stream.Read(buffer, 0, bufferSize);
                }
                else
                {
                    // looping sounds
                    while (i < duration)
                    {
                        // i counts samples written to the buffer and readCount is the stream's
                        // current sample position; each pass copies one stretch of audio.
                        readCount = (int)stream.Position / sampleByteSize;

                        if (i < info.LoopStopped || info.LoopStopped < 0)
                        {
                            // Before release, reading runs to the loop end and then rewinds to
                            // LoopStart. With LoopStart 1000, LoopDuration 4000 and the stream at
                            // 3000, the first pass reads 2000 samples and later passes read 4000.
                            read = loopEnd - readCount;

                            // When the release point falls inside this stretch, reading stops
                            // there without rewinding, so the next pass continues into the tail.
                            if (info.LoopStopped > 0 && (i + read) >= info.LoopStopped)
                            {
                                read = info.LoopStopped - i;
                                positionChanged = false;
                            }
                            else
                            {
                                positionChanged = true;
                            }
                        }
                        else // loop stopped
                        {
                            // After release, the rest of the buffer is filled straight from the
                            // stream.
                            read = duration - i;
                            positionChanged = false;
                        }

                        availableSpace = read * sampleByteSize;
                        int readEnd = availableSpace + readCount * sampleByteSize;

                        // The byte count is capped by what is left in the stream and by the space
                        // left in the buffer.
                        if (readEnd > stream.Length)
                        {
                            availableSpace = (int)stream.RemainingLength;
                        }

                        int bufferEnd = availableSpace + i * sampleByteSize;

                        if (bufferEnd > buffer.Length)
                        {
                            availableSpace = buffer.Length - i * sampleByteSize;
                        }

                        if (availableSpace > 0)
                        {
                            stream.Read(buffer, i * sampleByteSize, availableSpace);
                        }

                        if (positionChanged)
                        {
                            stream.Seek(info.LoopStart * sampleByteSize, SeekOrigin.Begin);
                        }
                        // i advances by the requested count even when the read was capped, so a
                        // short read doesn't keep the loop from moving on.
                        i += read;
                    }
                }
            }
            catch (Exception)
            {
                return null;
            }

            // Start places the sound on the mix timeline and duration gives its length in samples.
            return new ShortSampleBuffer(buffer, info.Start, duration) { SampleCount = duration };
        }
    }
}
