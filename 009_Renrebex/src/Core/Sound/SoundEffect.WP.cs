/*
 * Holds a sound effect's decoded audio, which is an XAudio2 AudioBuffer together with its
 * WaveFormat and packet info. It also provides the per-instance operations on that data:
 * fire-and-forget playback, creation of a SoundEffectInstance, raw byte extraction, and disposal.
 * The three internal properties are what SoundEffectInstance reads to submit the buffer to a
 * voice. Dispose flips a guarded flag, drops the effect from the shared file cache, and nulls the
 * data. After that, Play and CreateInstance throw and GetByteSoundBuffer returns null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using SharpDX;
using SharpDX.Multimedia;
using SharpDX.XAudio2;

namespace Renrebex.Core.Sound
{
    public partial class SoundEffect
    {
        #region Private members

        private AudioBuffer buffer;
        private SharpDX.Multimedia.WaveFormat format;
        private string fileName;
        /// <summary>
        /// Packet decoding info from the sound stream, handed to the voice on submit; it is null
        /// for effects built from raw bytes.
        /// </summary>
        private uint[] packetInfo;

        #endregion

        #region Internal properties

        internal AudioBuffer Buffer
        {
            get
            {
                return buffer;
            }
            private set
            {
                buffer = value;
            }
        }

        internal SharpDX.Multimedia.WaveFormat Format
        {
            get
            {
                return format;
            }
            private set
            {
                format = value;
            }
        }

        internal uint[] PacketInfo
        {
            get
            {
                return packetInfo;
            }
            private set
            {
                packetInfo = value;
            }
        }

        #endregion

        #region Public functions and properties

        public int AudioSamples
        {
            get
            {
                // Sample count from byte count: 96000 audio bytes at 16 bits per sample gives
                // 96000 / 2 = 48000.
                return buffer.AudioBytes / (this.format.BitsPerSample / 8);
            }
        }

        private bool isDisposed = false;

        public void Play(float volume = 1.0f)
        {
            if (isDisposed)
            {
                throw new Exception("Sound effect is disposed!");
            }

            // The instance is not kept, so the caller gets no handle to stop or adjust this
            // playback.
            var instance = new SoundEffectInstance(this);
            instance.Record = false;
            instance.Volume = volume;
            instance.Play();
        }

        public SoundEffectInstance CreateInstance()
        {
            if (isDisposed)
            {
                throw new Exception("Sound effect is disposed!");
            }

            var instance = new SoundEffectInstance(this);
            return instance;
        }

        public bool IsDisposed()
        {
            if (isDisposed)
            {
                return true;
            }
            return false;
        }

        public void Dispose()
        {
            // The flag is tested and set under the lock so that only the first of several
            // concurrent Dispose calls does the cleanup.
            lock (this)
            {
                if (isDisposed)
                {
                    return;
                }

                isDisposed = true;
            }

            // Only file-loaded effects are cached, keyed by fileName; effects made from bytes are
            // never values in the cache and skip this.
            if (cachedSoundEffects.ContainsValue(this))
            {
                cachedSoundEffects.Remove(fileName);
            }

            if (buffer != null)
            {
                // The buffer's stream holds the audio data and is released here; the fields are
                // then nulled so later reads see a disposed effect.
                buffer.Stream.Dispose();
            }

            buffer = null;
            format = null;
            packetInfo = null;
        }

        public byte[] GetByteSoundBuffer(int startSample = 0, int sampleCount = -1)
        {
            if (buffer == null)
            {
                // A disposed effect has no buffer, so it yields null instead of throwing.
                return null;
            }

            var stream = buffer.Stream;

            if (startSample < 0 || startSample >= stream.Length)
            {
                throw new Exception("Start sampele is out of bounds!");
            }

            if (sampleCount < 0)
            {
                sampleCount = this.AudioSamples - startSample;
            }

            // With the default count of -1, the remainder after the start sample is read.
            if (startSample + sampleCount > this.AudioSamples)
            {
                throw new ArgumentOutOfRangeException("sampleCount is out of bounds!");
            }

            // The position is saved and restored so the extraction leaves the shared stream where
            // any other reader expects it.
            long originalPosition = stream.Position;

            // Samples are counted per channel, e.g. 16-bit gives 2 bytes.
            int sampleByteSize = format.BitsPerSample / 8;
            byte[] result = new byte[sampleCount * sampleByteSize];

            // Seeks by the sample index scaled by the sample size.
            stream.Seek((long)startSample * sampleByteSize, SeekOrigin.Begin);
            // For startSample 10, sampleCount 5 at 16 bits, this seeks to byte 20 and reads 10
            // bytes.
            stream.Read(result, 0, sampleCount * sampleByteSize);

            stream.Seek(originalPosition, SeekOrigin.Begin);

            return result;
        }


        public override string ToString()
        {
            // Effects created from a byte array have no file name and are labelled "byteData".
            return string.Format(
                "SoundEffect data:{0}, length:{1}",
                (fileName != null ? fileName : "byteData"),
                AudioSamples);
        }

        #endregion
    }
}
