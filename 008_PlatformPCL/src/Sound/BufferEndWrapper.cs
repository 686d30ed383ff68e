using System.Collections.Generic;
using System;

using SharpDX.XAudio2;

namespace PlatformPCL.Sound
{
    /// <summary>
    /// Ties one playing voice to its sound instance and returns the voice to the shared free queue
    /// once playback ends, whether it finishes or is stopped.
    /// </summary>
    internal class BufferEndWrapper
    {
        private Queue<SourceVoice> freeList;
        private SourceVoice voice;

        private SoundInstanceImpl soundInstance;

        public BufferEndWrapper(SoundInstanceImpl soundInstance, Queue<SourceVoice> queue, SourceVoice voice)
        {
            // The delegate is created once and kept so the same instance can later be removed from
            // voice.BufferEnd.
            this.BufferEndHandler = new Action<IntPtr>(OnBufferEnd);

            this.freeList = queue;
            this.voice = voice;
            this.soundInstance = soundInstance;
            // The instance holds this wrapper until StopPlayback clears the link.
            soundInstance.BufferEndWrapper = this;
        }

        public Action<IntPtr> BufferEndHandler { get; private set; }

        public void Stop()
        {
            // Note, SourceVoice will not call BufferEnd if we manually stop it
            // and flush the source buffers, so we need to call the handler here manually
            voice.Stop();
            voice.FlushSourceBuffers();
            StopPlayback();
        }

        private void OnBufferEnd(IntPtr ptr)
        {
            // Technically would be nice to use ptr here, but since we check
            // internal state this seems unneccessary

            StopPlayback();
        }

        private void StopPlayback()
        {
            soundInstance.BufferEndWrapper = null;
            soundInstance.PlayStopped();

            // Unsubscribe before requeueing, or a reused voice would still call this wrapper's
            // handler.
            voice.BufferEnd -= BufferEndHandler;
            // The free queue is shared, so every access must lock on it.
            lock (freeList)
            {
                // Put the voice back in the list of free voices
                freeList.Enqueue(voice);
            }
        }

    }
}
