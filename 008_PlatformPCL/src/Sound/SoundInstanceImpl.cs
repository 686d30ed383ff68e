/*
 * One playback of either a cached audio file or a cached sound, routed through
 * WavePlayer.Instance. The constructor used decides which of the two fields is set. State reports
 * the value last set by PlayStarted or PlayStopped.
 */
using System;
using Windows.Storage.Streams;
using Windows.Storage;

namespace PlatformPCL.Sound
{
    internal class SoundInstanceImpl : SoundInstance
    {
        CachedAudioFile cachedAudioFile;
        CachedSound cachedSound;
        /// <summary>
        /// Stop works through this handle; until it is assigned, Stop does nothing.
        /// </summary>
        public BufferEndWrapper BufferEndWrapper { get; set; }

        SoundState state = SoundState.Stopped;
        public SoundInstanceImpl(CachedAudioFile cachedAudioFile)
        {
            this.cachedAudioFile = cachedAudioFile;
        }

        public override ISoundData GetData()
        {
            // A file source is loaded through WavePlayer.CreateBuffer, and the whole stream is
            // read as bytes, with channels and rate taken from its wave format.
            if (cachedAudioFile != null)
            {
                var bufferWithMetadata = WavePlayer.CreateBuffer(this.cachedAudioFile.FileUri.ToString());
                byte[] soundBuffer = bufferWithMetadata.Buffer.Stream.ReadRange<byte>((int)bufferWithMetadata.Buffer.Stream.Length);
                var data = new SoundData
                {
                    SoundBuffer = soundBuffer,
                    ChannelCount = bufferWithMetadata.WaveFormat.Channels,
                    SampleRate = bufferWithMetadata.WaveFormat.SampleRate
                };
                return data;
            }
            else if(cachedSound != null)
            {
                // Copies the cached bytes, so changes to the returned buffer leave the cached
                // sound untouched.
                byte[] byteArray = new byte[cachedSound.AudioByteData.Length];
                System.Buffer.BlockCopy(this.cachedSound.AudioByteData, 0, byteArray, 0, byteArray.Length);
                var data = new SoundData
                {
                    SoundBuffer = byteArray,
                    ChannelCount = cachedSound.Channels == SoundChannels.Stereo ? 2 : 1,
                    SampleRate = cachedSound.SampleRate
                };
                return data;
            }

            // Reached only when neither source field is set, for example when a constructor got
            // null.
            return null;
        }

        public SoundInstanceImpl(CachedSound cachedSound)
        {
            this.cachedSound = cachedSound;
        }

        public override SoundState State
        {
            get { return state; }
        }

        public override void Play()
        {
            if (this.cachedAudioFile != null)
            {
                
                // File sources are played by their Uri string.
                WavePlayer.Instance.StartPlay(this, this.cachedAudioFile.FileUri.ToString());
            }
            else if (this.cachedSound != null)
            {
                WavePlayer.Instance.StartPlay(this, this.cachedSound);
            }
        }

        public override void Stop()
        {
            if (this.BufferEndWrapper != null)
            {
                this.BufferEndWrapper.Stop();
            }
        }

        internal void PlayStarted()
        {
            // PlayStarted and PlayStopped are internal and are the only members that change state.
            state = SoundState.Playing;
        }
        internal void PlayStopped()
        {
            state = SoundState.Stopped;
        }
    }
}
