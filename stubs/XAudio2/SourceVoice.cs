// Stands in for SharpDX.XAudio2.SourceVoice and VoiceState (a voice of the XAudio2 audio device).
// Buffers play in real time against the clock; nothing is heard.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading.Tasks;
using SharpDX.Multimedia;

namespace SharpDX.XAudio2
{
    /// <summary>
    /// This stub's VoiceState carries only these two fields; in XAudio2 it also holds the context
    /// pointer of the buffer now playing.
    /// </summary>
    public struct VoiceState
    {
        public long SamplesPlayed;
        public int BuffersQueued;
    }

    public class SourceVoice : Voice
    {
        const int LoopInfinite = 255;

        readonly WaveFormat format;
        readonly Queue<AudioBuffer> queue = new Queue<AudioBuffer>();
        readonly object sync = new object();
        readonly Stopwatch chunkClock = new Stopwatch();

        bool running;
        bool exitLoop;
        int generation;
        int pumpGeneration = -1;
        long samplesPlayed;
        long chunkFrames;

        public SourceVoice(XAudio2 device, WaveFormat sourceFormat)
        {
            format = sourceFormat;
        }

        public event Action<IntPtr> BufferEnd;

        /// <summary>
        /// SamplesPlayed counts every frame played since the voice was made, including the part
        /// of the buffer now playing.
        /// </summary>
        public VoiceState State
        {
            get
            {
                lock (sync)
                {
                    long playing = 0;
                    if (running && chunkClock.IsRunning)
                    {
                        playing = Math.Min(chunkFrames, chunkClock.ElapsedTicks * format.SampleRate / Stopwatch.Frequency);
                    }
                    return new VoiceState { SamplesPlayed = samplesPlayed + playing, BuffersQueued = queue.Count };
                }
            }
        }

        /// <summary>
        /// decodedXMWAPacketInfo is ignored in this stub; XAudio2 uses it for xWMA data.
        /// </summary>
        public void SubmitSourceBuffer(AudioBuffer buffer, uint[] decodedXMWAPacketInfo)
        {
            lock (sync)
            {
                queue.Enqueue(buffer);
                exitLoop = false;
                StartPump();
            }
        }

        public void Start()
        {
            lock (sync)
            {
                running = true;
                StartPump();
            }
        }

        /// <summary>
        /// The buffer now playing starts again from its beginning on the next Start.
        /// </summary>
        public void Stop()
        {
            lock (sync)
            {
                running = false;
                generation++;
                chunkClock.Reset();
            }
        }

        /// <summary>
        /// Drops every queued buffer without raising BufferEnd.
        /// </summary>
        public void FlushSourceBuffers()
        {
            lock (sync)
            {
                queue.Clear();
                generation++;
                chunkClock.Reset();
            }
        }

        public void ExitLoop()
        {
            lock (sync)
            {
                exitLoop = true;
            }
        }

        void StartPump()
        {
            if (running && queue.Count > 0 && pumpGeneration != generation)
            {
                pumpGeneration = generation;
                Pump(generation);
            }
        }

        bool Alive(int gen)
        {
            if (gen == generation && running && queue.Count > 0)
            {
                return true;
            }
            if (pumpGeneration == gen)
            {
                pumpGeneration = -1;
            }
            if (gen == generation)
            {
                chunkClock.Reset();
            }
            return false;
        }

        /// <summary>
        /// Plays the head buffer in chunks: up to the loop end, the loop region while it loops,
        /// then the rest; raises BufferEnd once it is done and goes on with the next buffer.
        /// </summary>
        async void Pump(int gen)
        {
            int blockAlign = Math.Max(1, format.BlockAlign);
            while (true)
            {
                AudioBuffer buffer;
                lock (sync)
                {
                    if (!Alive(gen))
                    {
                        return;
                    }
                    buffer = queue.Peek();
                }

                long end = buffer.PlayLength > 0 ? buffer.PlayBegin + buffer.PlayLength : buffer.AudioBytes / blockAlign;
                long loopEnd = buffer.LoopBegin + buffer.LoopLength;
                bool loops = buffer.LoopLength > 0 && buffer.LoopCount > 0;
                long position = buffer.PlayBegin;
                int loopsDone = 0;

                while (true)
                {
                    long target;
                    lock (sync)
                    {
                        if (!Alive(gen))
                        {
                            return;
                        }
                        bool inLoop = loops && !exitLoop && (buffer.LoopCount == LoopInfinite || loopsDone < buffer.LoopCount);
                        if (inLoop && position >= loopEnd)
                        {
                            position = buffer.LoopBegin;
                            loopsDone++;
                        }
                        target = inLoop ? loopEnd : end;
                        if (position >= target)
                        {
                            break;
                        }
                        chunkFrames = target - position;
                        chunkClock.Restart();
                    }

                    await Task.Delay(TimeSpan.FromSeconds((double)(target - position) / format.SampleRate));

                    lock (sync)
                    {
                        if (!Alive(gen))
                        {
                            return;
                        }
                        samplesPlayed += target - position;
                        chunkFrames = 0;
                        chunkClock.Reset();
                    }
                    position = target;
                }

                lock (sync)
                {
                    if (!Alive(gen))
                    {
                        return;
                    }
                    queue.Dequeue();
                }

                Action<IntPtr> handler = BufferEnd;
                if (handler != null)
                {
                    // The argument is always IntPtr.Zero in this stub; XAudio2 passes the finished
                    // buffer's context pointer.
                    handler(IntPtr.Zero);
                }
            }
        }
    }
}
