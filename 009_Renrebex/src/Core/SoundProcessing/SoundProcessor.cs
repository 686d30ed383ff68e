/*
 * Detects one spoken utterance in a stream of 16-bit sample buffers, keeps the buffers from the
 * start of speech onward, and on Read turns them into pitch- and tempo-shifted audio plus
 * per-frame amplitude levels. Before speech, each buffer's peak goes into a five-slot window whose
 * mean is the background level. A buffer starts speech when its mean absolute sample is at least
 * 50 and more than 20 samples pass a threshold derived from that level. After detection, quiet
 * buffers add up silence time, and recording stops when silence reaches the configured timeout or
 * the captured samples reach listenDuration seconds. Clear resets detection and runs on
 * construction and on every rate or settings change. SoundFrame pairs a stored buffer with its
 * silence flag.
 */
namespace Renrebex.Core.SoundProcessing
{
    using System;
    using System.Collections.Generic;
    using Renrebex.TalkingFriends;

    public class SoundProcessor 
    {
        public SoundProcessor(
            SoundProcessingSettings soundProcessingSettings,
            int listenDuration,
            float normalListenTimeout,
            float longerListenTimeout,
            int inputSampleRate,
            bool active)
        {
            Active = active;
            settings = soundProcessingSettings;
            this.listenDuration = listenDuration;
            this.normalListenTimeout = normalListenTimeout;
            this.longerListenTimeout = longerListenTimeout;

            sampleRate = inputSampleRate;
            // Capture cap in samples: seconds times rate. Example: 5 s at 48000 Hz gives 240000
            // samples.
            maxNumberOfSamples = listenDuration * sampleRate;
            // Samples per animation frame at the app rate, by integer division. Example: 44100 /
            // 30 = 1470.
            AUDIO_CHUNK_FRAME_SIZE = AppConfiguration.AudioSampleRate / Engine.Instance.GetFPS;

            pitchCorrection = new PitchCorrection(sampleRate, soundProcessingSettings);

            // pitchCorrection must exist before Clear, because Clear resets it.
            UpdateLongerListening();

            Clear();
        }

        internal bool Active { get; set; }
        public bool DidDetectSound { get { return didDetectSound; } }
        public bool ShouldStopRecording { get { return shouldStopRecording; } }

        private short SafeAbsoluteValue(short value)
        {
            if (value == short.MinValue)
                return short.MaxValue;

            return Math.Abs(value);
        }

        /// <summary>
        /// The threshold is the larger of avg × 1.2 and avg + 1000. Example: avg 3000 gives 3600
        /// against 4000, so 4000. The buffer is silent when fewer than 20 samples exceed it,
        /// whatever the buffer length.
        /// </summary>
        private bool IsSilenceInBuffer(short[] dataBytes, int dataLength, short silenceAvg)
        {
            const int MAX_SPACE_LENGTH_REACTION_TO_SPEECH = 20;

            short silenceThreshold = (short)(silenceAvg * SILENT_ENVIRON_REL_DELTA_END);
            if (silenceThreshold < silenceAvg + SILENT_ENVIRON_ABS_DELTA_END)
            {
                silenceThreshold = (short)(silenceAvg + SILENT_ENVIRON_ABS_DELTA_END);
            }

            int frameCounter = 0;

            for (int i = 0; i < dataLength; i++)
            {
                // Casting to int before Math.Abs keeps short.MinValue from overflowing.
                int normSample = Math.Abs((int)dataBytes[i]);
                if (normSample > silenceThreshold)
                {
                    frameCounter++;
                }
            }

            return frameCounter < MAX_SPACE_LENGTH_REACTION_TO_SPEECH;
        }

        /// <summary>
        /// The threshold is the larger of avg × 1.3 and avg + 2000. Example: avg 500 gives 650
        /// against 2500, so 2500. Speech needs a mean absolute sample of at least 50 and more than
        /// 20 samples above the threshold; sum is a long so long buffers cannot overflow it.
        /// </summary>
        private bool IsSpeechStart(short[] dataBytes, int dataLength, short silenceAvg)
        {
            const int MIN_AMPLITUDE_MULTIPLE = 50;
            const int MIN_LOUD_FRAMES_COUNT = 20;

            int amplitude = (int)(silenceAvg * SILENT_ENVIRON_REL_DELTA_START);
            if (amplitude < silenceAvg + SILENT_ENVIRON_ABS_DELTA_START)
            {
                amplitude = silenceAvg + SILENT_ENVIRON_ABS_DELTA_START;
            }

            long sum = 0;
            short loudFramesCount = 0;
            for (int i = 0; i < dataLength; i++)
            {
                int normSample = Math.Abs((int)dataBytes[i]);

                sum += normSample;

                if (normSample > amplitude)
                    loudFramesCount++;
            }

            long amplitudeMultiple = dataLength * MIN_AMPLITUDE_MULTIPLE;

            return (sum >= amplitudeMultiple && loudFramesCount > MIN_LOUD_FRAMES_COUNT);
        }

        /// <summary>
        /// Despite the name, returns the peak absolute sample; an empty buffer gives 0.
        /// </summary>
        private int CalcAverageMaxLimit(short[] dataBytes, int dataLength)
        {
            int max = 0;
            for (int i = 0; i < dataLength; i++)
            {
                int normSample = Math.Abs((int)dataBytes[i]);
                if (normSample > max)
                    max = normSample;
            }

            return max;
        }

        private void UpdateSilenceAvg(short[] dataBytes, int dataLength)
        {
            AddNewSilenceFrameMax(CalcAverageMaxLimit(dataBytes, dataLength));

            CalcNewSilenceAvg();
        }

        /// <summary>
        /// Shifts the window left, dropping the oldest peak. The window starts zeroed, so early
        /// averages are pulled down. Example: a single peak of 5000 averages to 1000.
        /// </summary>
        private void AddNewSilenceFrameMax(int value)
        {
            for (int i = 1; i < AVG_LAST_FRAMES_COUNT; i++)
            {
                mAudioBufferLastFramesMax[i - 1] = mAudioBufferLastFramesMax[i];
            }
            mAudioBufferLastFramesMax[AVG_LAST_FRAMES_COUNT - 1] = value;
        }

        private void CalcNewSilenceAvg()
        {
            int sum = 0;
            for (int i = 0; i < AVG_LAST_FRAMES_COUNT; i++)
            {
                sum += mAudioBufferLastFramesMax[i];
            }
            mAudioBufferAvgSampleValue = (short)(sum / AVG_LAST_FRAMES_COUNT);
        }

        /// <summary>
        /// Converts to floats in about [-1, 1], resampling to the app rate when the capture rate
        /// differs, runs SoundTouch, and converts back only the samples it produced.
        /// </summary>
        private short[] ProcessSoundBuffer(short[] buffer)
        {
            float[] floatBuffer;
            if (sampleRate != AppConfiguration.AudioSampleRate)
            {
                ShortToNormalizedFloatArray(buffer, out floatBuffer, sampleRate, AppConfiguration.AudioSampleRate);
            }
            else
            {
                ShortToNormalizedFloatArray(buffer, out floatBuffer);
            }

            // The output is twice the input length to leave room when tempo or rate lengthen the
            // audio; SoundTouch reports the real count in outSampleCount.
            float[] processedFloatBuffer = new float[floatBuffer.Length * 2];
            int outSampleCount = processedFloatBuffer.Length;
            // SoundTouch is initialised on every call inside the lock, so settings changes take
            // effect and concurrent calls cannot interleave on its shared state. The pitch is the
            // one pitch correction picked for this voice.
            lock (soundTouchLock)
            {
                SoundTouchLib.SoundTouch.InitSoundTouch(settings.Tempo, pitchCorrection.CurrentPitch, settings.Rate, AppConfiguration.AudioSampleRate);
                SoundTouchLib.SoundTouch.ProcessSound(floatBuffer, 0, floatBuffer.Length, processedFloatBuffer, 0, processedFloatBuffer.Length, out outSampleCount, true);
            }

            short[] processedBuffer = new short[outSampleCount];
            NormalizedFloatToShortArray(processedFloatBuffer, ref processedBuffer, outSampleCount);
            return processedBuffer;
        }

        /// <summary>
        /// Divides by 32767, so -32768 maps slightly below -1.
        /// </summary>
        private void ShortToNormalizedFloatArray(short[] shortBuffer, out float[] floatBuffer)
        {
            floatBuffer = new float[shortBuffer.Length];

            for (int i = 0; i < shortBuffer.Length; i++)
            {
                floatBuffer[i] = ((float)shortBuffer[i]) / ((float)short.MaxValue);
            }
        }

        /// <summary>
        /// The output length scales by the rate ratio and is truncated. Example: 1000 samples from
        /// 48000 to 44100 Hz give 918. Each output index is mapped to a floor and a ceiling source
        /// sample that are blended linearly, with the weight capped at 1.
        /// </summary>
        private void ShortToNormalizedFloatArray(short[] shortBuffer, out float[] floatBuffer, int shortBufferSampleRate, int normalizedBufferSampleRate)
        {
            float rateScale = (float)normalizedBufferSampleRate / (float)shortBufferSampleRate;
            floatBuffer = new float[(int)(shortBuffer.Length * rateScale)];

            for (int i = 0; i < floatBuffer.Length; i++)
            {
                float relativePosition = (float)i / (float)floatBuffer.Length;

                int sourceFloorIndex = (int)Math.Floor(relativePosition * (shortBuffer.Length - 1));
                int sourceCeilingIndex = (int)Math.Ceiling(relativePosition * (shortBuffer.Length - 1));
                if (sourceCeilingIndex > shortBuffer.Length - 1)
                {
                    sourceCeilingIndex = shortBuffer.Length - 1;
                }

                float floorPosition = (float)sourceFloorIndex / (float)shortBuffer.Length;
                float ceilingPosition = (float)sourceCeilingIndex / (float)shortBuffer.Length;
                float innerPosition = ceilingPosition != 0f ? ((relativePosition - floorPosition) / (ceilingPosition - floorPosition)) : 0f;
                if (innerPosition > 1f)
                {
                    innerPosition = 1f;
                }

                floatBuffer[i] = (shortBuffer[sourceFloorIndex] * (1f - innerPosition) + shortBuffer[sourceCeilingIndex] * innerPosition) / ((float)short.MaxValue);
            }
        }

        /// <summary>
        /// Same mapping as the float resampler but keeps 16-bit values; GetOriginalSound uses it.
        /// </summary>
        private void ResampleShortBuffer(short[] shortBuffer, out short[] outBuffer, int shortBufferSampleRate, int finalSampleRate)
        {
            float rateScale = (float)finalSampleRate / (float)shortBufferSampleRate;
            outBuffer = new short[(int)(shortBuffer.Length * rateScale)];

            for (int i = 0; i < outBuffer.Length; i++)
            {
                float relativePosition = (float)i / (float)outBuffer.Length;

                int sourceFloorIndex = (int)Math.Floor(relativePosition * (shortBuffer.Length - 1));
                int sourceCeilingIndex = (int)Math.Ceiling(relativePosition * (shortBuffer.Length - 1));
                if (sourceCeilingIndex > shortBuffer.Length - 1)
                {
                    sourceCeilingIndex = shortBuffer.Length - 1;
                }

                float floorPosition = (float)sourceFloorIndex / (float)shortBuffer.Length;
                float ceilingPosition = (float)sourceCeilingIndex / (float)shortBuffer.Length;
                float innerPosition = ceilingPosition != 0f ? ((relativePosition - floorPosition) / (ceilingPosition - floorPosition)) : 0f;
                if (innerPosition > 1f)
                {
                    innerPosition = 1f;
                }

                outBuffer[i] = (short)(shortBuffer[sourceFloorIndex] * (1f - innerPosition) + shortBuffer[sourceCeilingIndex] * innerPosition);
            }
        }

        /// <summary>
        /// count limits the conversion to what SoundTouch produced; clamping makes out-of-range
        /// floats saturate instead of wrapping.
        /// </summary>
        private void NormalizedFloatToShortArray(float[] floatBuffer, ref short[] shortBuffer, int count = -1)
        {
            int length = (count < 0 ? floatBuffer.Length : count);
            for (int i = 0; i < length; i++)
            {
                shortBuffer[i] = (short)Math.Clamp(floatBuffer[i] * ((float)short.MaxValue), short.MinValue, short.MaxValue);
            }
        }

        public int[] GetAudioAmplitudeChunks()
        {
            return mAudioAmpChunks;
        }

        /// <summary>
        /// Builds one level per AUDIO_CHUNK_FRAME_SIZE samples, or a single one for a shorter
        /// buffer; a partial chunk at the end gets no entry. Each level is the highest of 32 bins
        /// of width 1024 that holds more than chunk/50 samples, times 1024, or 0 if no bin
        /// qualifies.
        /// </summary>
        private void UpdateAllAnimationFrames(short[] mAudioBuffer)
        {
            mAudioAmpChunks = new int[mAudioBuffer.Length > AUDIO_CHUNK_FRAME_SIZE ?
                mAudioBuffer.Length / AUDIO_CHUNK_FRAME_SIZE : 1];

            for (int i = 0; i < mAudioAmpChunks.Length; i++)
                mAudioAmpChunks[i] = -1;

            int mLength = mAudioBuffer.Length;
            for (int i = 0; i < mAudioAmpChunks.Length; i++)
            {
                int index = i * AUDIO_CHUNK_FRAME_SIZE;
                int[] chunkAmpBins = new int[AUDIO_CHUNK_AMP_BINS];
                for (int k = 0; k < AUDIO_CHUNK_AMP_BINS; k++)
                {
                    chunkAmpBins[k] = 0;
                }

                int maxAmpChunk = 0;
                for (int j = 0; j < AUDIO_CHUNK_FRAME_SIZE && index < mLength ; index++, j++)
                {
                    int sample = Math.Abs((int)mAudioBuffer[index]);

                    // Loud backgrounds scale samples down, but never below 0.3. Example: avg 1000
                    // gives 0.65, so a sample of 10000 becomes 6500 and lands in bin 6.
                    float silenceSampleNorm = 1.0f - mAudioBufferAvgSampleValue * 0.00035f;
                    if (silenceSampleNorm < 0.3f)
                        silenceSampleNorm = 0.3f;

                    int avgSample = (int)((float)sample * silenceSampleNorm / AUDIO_CHUNK_AMP_BIN_SIZE);
                    if (avgSample >= AUDIO_CHUNK_AMP_BINS)
                        avgSample = AUDIO_CHUNK_AMP_BINS - 1;

                    chunkAmpBins[avgSample]++;
                }

                for (int j = 0; j < AUDIO_CHUNK_AMP_BINS; j++)
                {
                    if (chunkAmpBins[j] > AUDIO_CHUNK_FRAME_SIZE/50)
                    {
                        maxAmpChunk = j;
                    }
                }

                mAudioAmpChunks[i] = maxAmpChunk * AUDIO_CHUNK_AMP_BIN_SIZE;
            }
        }


        /// <summary>
        /// Picks the silence timeout in seconds from the current LongerListening setting.
        /// </summary>
        public void UpdateLongerListening()
        {
            silenceMaxDurationInSeconds = TalkingFriendsApplicationSettings.LongerListening ? longerListenTimeout : normalListenTimeout;
        }

        /// <summary>
        /// Recomputes the rate-derived values and pitch correction, then clears, because captured
        /// frames were recorded at the old rate.
        /// </summary>
        public void ChangeSoundProcessingSampleRate(int sampleRate)
        {
            this.sampleRate = sampleRate;
            maxNumberOfSamples = listenDuration * this.sampleRate;
            AUDIO_CHUNK_FRAME_SIZE = AppConfiguration.AudioSampleRate / Engine.Instance.GetFPS;

            pitchCorrection = new PitchCorrection(this.sampleRate, settings);

            Clear();
        }

        /// <summary>
        /// A null argument leaves the current settings and captured audio untouched.
        /// </summary>
        public void ChangeSoundProcessingSettings(SoundProcessingSettings settings)
        {
            if (settings != null)
            {
                this.settings = settings;
                pitchCorrection = new PitchCorrection(sampleRate, settings);
                Clear();
            }
        }

        /// <summary>
        /// Joins every stored frame unprocessed, trailing silence included, unlike Read. A zero
        /// total gives an empty array; otherwise the result is resampled to the app rate when asked
        /// and the rates differ.
        /// </summary>
        public short[] GetOriginalSound(bool resampleToAppConfigurationSampleRate = true)
        {
            int bufferLenInShorts = 0;

            // Calculate buffer length
            for (int i = 0; i < origSnd.Count; i++)
            {
                bufferLenInShorts += origSnd[i].Data.Length;
            }

            if (bufferLenInShorts == 0)
            {
                return new short[0];
            }
            else
            {
                short[] buffer = new short[bufferLenInShorts];

                // Fill out the buffer
                int counter = 0;
                for (int i = 0; i < origSnd.Count; i++)
                {
                    short[] temp = origSnd[i].Data;
                    // Buffer.BlockCopy counts bytes, so sample counts are doubled for both copy
                    // length and offset.
                    Buffer.BlockCopy(temp, 0, buffer, counter, temp.Length * 2);
                    counter += temp.Length * 2;
                }

                if (resampleToAppConfigurationSampleRate && sampleRate != AppConfiguration.AudioSampleRate)
                {
                    short[] resampledBuffer = null;
                    ResampleShortBuffer(buffer, out resampledBuffer, sampleRate, AppConfiguration.AudioSampleRate);
                    return resampledBuffer;
                }
                else
                {
                    return buffer;
                }
            }
        }

        /// <summary>
        /// Keeps frames only up to the last non-silent one, trimming trailing silence. Example:
        /// speech, silence, speech, silence, silence keeps the first three. If every frame is
        /// silent, clipEndIndex stays -1 and null is returned.
        /// </summary>
        public short[] Read()
        {
            if (!Active || origSnd.Count <= 0)
            {
                return null;
            }

            int clipEndIndex = -1;
            int bufferLenInShorts = 0;

            for (int i = 0; i < origSnd.Count; i++)
            {
                if (!origSnd[i].IsSilence)
                {
                    clipEndIndex = i;
                }
            }

            for (int i = 0; i <= clipEndIndex; i++)
            {
                bufferLenInShorts += origSnd[i].Data.Length;
            }

            short[] buffer = new short[bufferLenInShorts];

            if (buffer.Length > 0)
            {
                // Fill out the buffer
                int counter = 0;
                for (int i = 0; i <= clipEndIndex; i++)
                {
                    short[] temp = origSnd[i].Data;
                    Array.Copy(temp, 0, buffer, counter, temp.Length);
                    counter += temp.Length;
                }

                short[] processedBuffer = ProcessSoundBuffer(buffer);

                // Refreshes the levels returned by GetAudioAmplitudeChunks to match the audio
                // being returned.
                UpdateAllAnimationFrames(processedBuffer);

                return processedBuffer;
            }

            return null;
        }

        public void AddData(short[] dataBytes)
        {
            AddData(dataBytes, dataBytes.Length);
        }

        public void AddData(short[] dataBytes, int dataLength)
        {
            AddData(dataBytes, dataLength, false);
        }

        /// <summary>
        /// Does nothing while inactive. Before detection, the first buffer after Clear only seeds
        /// the background level, and later buffers either start speech or update it. isSpeech
        /// forces detection. After detection, each buffer counts toward the sample cap, and from
        /// the stop decision on, silence is no longer checked but buffers are still stored.
        /// </summary>
        public void AddData(short[] dataBytes, int dataLength, bool isSpeech)
        {
            if (!Active)
            {
                return;
            }

            if (clearBufferOnNextFrame)
            {
                Clear();
            }

            mFramesAnalyzed++;

            bool isSilence = false;

            if (isSpeech)
            {
                didDetectSound = true;
                originalSoundBufferLength += dataLength;
                if (originalSoundBufferLength >= maxNumberOfSamples)
                {
                    shouldStopRecording = true;
                }
            }
            else if (didDetectSound)
            {
                originalSoundBufferLength += dataLength;

                if (originalSoundBufferLength >= maxNumberOfSamples)
                {
                    shouldStopRecording = true;
                }

 
                if (!shouldStopRecording)
                {
                    if (IsSilenceInBuffer(dataBytes, dataLength, mAudioBufferAvgSampleValue))
                    {
                        isSilence = true;
                        mSilenceCounter++;
                        mAudioBufferProcessedSilenceFrames += dataLength;

                        // Only unbroken silence counts, since a loud buffer zeroes the total.
                        // Example: 72000 silent samples at 48000 Hz is 1.5 s.
                        float currentSilenceDuration = (float)mAudioBufferProcessedSilenceFrames / sampleRate;

                        if (currentSilenceDuration >= silenceMaxDurationInSeconds)
                        {
                            shouldStopRecording = true;

                            if (!isSpeech)
                            {
                                mAudioBufferSilenceFramesToCut = (int)(mAudioBufferProcessedSilenceFrames * silenceNormFactor);
                            }
                        }

                        if (mSilenceCounter > 1)
                        {
                            AddNewSilenceFrameMax(CalcAverageMaxLimit(dataBytes, dataLength));
                        }
                    }
                    else
                    {
                        mSilenceCounter = 0;
                        mAudioBufferProcessedSilenceFrames = 0;
                    }
                }
            } // not yet conf detection
            else if (mFramesAnalyzed <= 1)
            {
                UpdateSilenceAvg(dataBytes, dataLength);
            }
            else if (IsSpeechStart(dataBytes, dataLength, mAudioBufferAvgSampleValue))
            {
                didDetectSound = true;
            }
            else
            {
                UpdateSilenceAvg(dataBytes, dataLength);
            }

            if (!didDetectSound)
            {
                return;
            }

            // Only buffers after speech detection are kept, including the one that triggered it;
            // the array is stored as given, or copied down to dataLength when only partly filled.
            if (dataLength != 0)
            {
                // Pitch correction sees each kept buffer before it is stored.
                if (pitchCorrection.UsePitchCorrection)
                {
                    pitchCorrection.HandlePitchCorrection(dataBytes, dataLength);
                }
                short[] frameData = dataBytes;
                if (dataLength < dataBytes.Length)
                {
                    frameData = new short[dataLength];
                    Array.Copy(dataBytes, frameData, dataLength);
                }
                origSnd.Add(new SoundFrame(frameData, isSilence));
            }
        }


        public void AddData_old(short[] dataBytes)
        {
            int dataLength = dataBytes.Length;

            mFramesAnalyzed++;

            bool isSilence = IsSilenceInBuffer(dataBytes, dataLength, mAudioBufferAvgSampleValue);

            if (!didDetectSound && IsSpeechStart(dataBytes, dataBytes.Length, mAudioBufferAvgSampleValue))
            {
                ((System.Diagnostics.Stopwatch)PlatformPCL.Diagnostics.DebugHelper.Watch("speech")).Restart();
                PlatformPCL.Diagnostics.DebugHelper.Watch("speech")["start"].Mark().LogMillis("Speech Started");

                didDetectSound = true;
                origSnd.Add(new SoundFrame(dataBytes, isSilence));
            }
            else if (didDetectSound && !isSilence)
            {
                PlatformPCL.Diagnostics.DebugHelper.Watch("speech")["ongoing"].Mark().LogMillis(string.Format("Sound + No Silence: {0} bytes.", dataBytes.Length));
                origSnd.Add(new SoundFrame(dataBytes, isSilence));

                if (originalSoundBufferLength >= maxNumberOfSamples)
                {
                    shouldStopRecording = true;
                }
            }
            else if (didDetectSound && isSilence)
            {
                mSilenceCounter++;
                mAudioBufferProcessedSilenceFrames += dataLength;

                float currentSilenceDuration = (float)mAudioBufferProcessedSilenceFrames / sampleRate;

                PlatformPCL.Diagnostics.DebugHelper.Watch("speech")["silence"].Mark().LogMillis(string.Format("Sound + Silence: {0} seconds.",currentSilenceDuration));
                origSnd.Add(new SoundFrame(dataBytes, isSilence));

                if (currentSilenceDuration > silenceMaxDurationInSeconds)
                {
                    shouldStopRecording = true;
                }

                if (mSilenceCounter > 1)
                {
                    AddNewSilenceFrameMax(CalcAverageMaxLimit(dataBytes, dataLength));
                }
            }
            else
            {
                UpdateSilenceAvg(dataBytes, dataLength);

                mSilenceCounter = 0;
                mAudioBufferProcessedSilenceFrames = 0;
            }


            if (didDetectSound)
            {
                originalSoundBufferLength += dataBytes.Length;

                if (pitchCorrection.UsePitchCorrection)
                {
                    pitchCorrection.HandlePitchCorrection(dataBytes, dataLength);
                }
            }
        }

        /// <summary>
        /// Resets detection, silence counters, the background level and the frame count. The
        /// five-slot peak window is kept, so old peaks feed the next background average.
        /// </summary>
        public void Clear()
        {
            if (origSnd.Count > 0)
            {
                PlatformPCL.Diagnostics.DebugHelper.Watch("speech")["clear"].Mark().LogMillis("Speech Cleared");
                origSnd.Clear();
                originalSoundBufferLength = 0;
            }

            mAudioBufferProcessedSilenceFrames = 0;
            mAudioBufferSilenceFramesToCut = 0;
            didDetectSound = false;
            shouldStopRecording = false;
            mSilenceCounter = 0;
            mAudioBufferAvgSampleValue = 0;
            mFramesAnalyzed = 0;
            clearBufferOnNextFrame = false;

            pitchCorrection.Reset();
        }

        private int sampleRate;

        //Last analyzed audio.
        private short[] mAudioBuffer;
        private int AUDIO_CHUNK_FRAME_SIZE;

        //Max cutted out silence duration.
        private float silenceMaxDurationInSeconds;

        //Flag to indicate if all data has been send to processor and addData call should be ignored.
        private bool shouldStopRecording = false;
        //Flag to indicate if listening started is detected and sound should be processed.
        private bool didDetectSound = false;
        //Flag to indicate if soundProcessor is clear to clear buffer on next addData call.
        private bool clearBufferOnNextFrame = false;

        //Current number of cutted silence between speech.
        private int mSilenceCounter = 0;
        //Number of frames, received.
        private int mFramesAnalyzed = 0;
        //Current detected silence duration.
        private int mAudioBufferProcessedSilenceFrames = 0;
        //After detection of speech end: current detected silence duration to cut at the ending.
        private int mAudioBufferSilenceFramesToCut = 0;
        //Used when detecting speech ending - max value of silence level to prevent cut-off ending of speech.
        private short mAudioBufferMaxSampleValue = 0;
        //Average amplitude of last 5 frames.
        private short mAudioBufferAvgSampleValue = 0;

        //Length of the amplitudes array.
        private int mAudioAmpChunksLength;
        //Array of amplitudes for the whole speech processed.
        private int[] mAudioAmpChunks;
        //Index of next free value to be set in mAudioAmpChunks
        private int mAudioAmpChunksNextIndex;

        //Number of processed frames
        private int mNumberFrames = 0;
        private int mChunkSize = 0;
        //Length of previously analized frame.
        private int mAudioBufferPrevFrameLength = 0;

        private int addEchoFrames = 0;
        private int addRepeatToEndingFrames = 0;

        //Max number of samples that will be recorded.
        private int maxNumberOfSamples;

        //Listen duration in seconds.
        private int listenDuration;

        //Normal listen timeout.
        private float normalListenTimeout;
        //Longer listen timeout, used when longer listening is enabled.
        private float longerListenTimeout;

        //Constants used to determine when mic is listening
        private double SILENT_ENVIRON_REL_DELTA_START = 1.3;
        private double SILENT_ENVIRON_REL_DELTA_END = 1.2;
        private int SILENT_ENVIRON_ABS_DELTA_START = 2000;
        private int SILENT_ENVIRON_ABS_DELTA_END = 1000;

        /// <summary>
        /// 32 bins of 1024 span the full 16-bit magnitude range of 32768.
        /// </summary>
        private int AUDIO_CHUNK_AMP_BINS = 32;
        private int AUDIO_CHUNK_AMP_BIN_SIZE = 1024;

        private const int AVG_LAST_FRAMES_COUNT = 5;

        private float silenceNormFactor = 0.2f;

        //Buffer holding max amp values for last frames.
        private int[] mAudioBufferLastFramesMax = new int[AVG_LAST_FRAMES_COUNT];

        private SoundProcessingSettings settings;
        private double tempoChange = 1.0;

        //sound processor specific variables
        protected List<SoundFrame> origSnd = new List<SoundFrame>();

        private PitchCorrection pitchCorrection;

        private object soundTouchLock = new object();

        /// <summary>
        /// Samples counted since speech was detected, compared with maxNumberOfSamples.
        /// </summary>
        private int originalSoundBufferLength;
    }

    /// <summary>
    /// Holds a reference to the buffer as stored; IsSilence marks the frames Read may trim from the
    /// end.
    /// </summary>
    public struct SoundFrame
    {
        public short[] Data;
        public bool IsSilence;

        public SoundFrame(short[] data, bool isSilence = false)
        {
            IsSilence = isSilence;
            Data = data;
        }
    }
}
