/*
 * Creates SoundEffect objects, either from a file path or from raw PCM bytes. File-loaded effects
 * are kept in a static cache keyed by path, so repeated Create calls for the same path return the
 * same shared object. Any load failure yields null. Effects made from bytes are built on each call
 * and never cached. ClearCachedSoundEffects empties the cache and disposes every effect that was
 * in it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SharpDX;
using SharpDX.IO;
using SharpDX.Multimedia;
using SharpDX.XAudio2;

namespace Renrebex.Core.Sound
{
    public partial class SoundEffect : IDisposable
    {
        #region Sound Effect cache

        /// <summary>
        /// Shared by all callers; SoundEffect.Dispose removes its own entry, so a disposed effect
        /// is not handed out again.
        /// </summary>
        static Dictionary<string, SoundEffect> cachedSoundEffects = new Dictionary<string, SoundEffect>();

        #endregion

        #region Static Functions

        public static void Play(string fileName, float volume = 1.0f)
        {
            SoundEffect effect = SoundEffect.Create(fileName);
            effect.Play(volume);
        }

        public static SoundEffect Create(string filePath)
        {
                        SoundEffect soundEffect = null;

            if (cachedSoundEffects.ContainsKey(filePath))
            {
                // Callers of the same path share one object, so disposing it affects every holder.
                return cachedSoundEffects[filePath];
            }

            try
            {
                // The stream is opened read-only with read sharing, so other readers of the file
                // can open it at the same time.
                var stream = new NativeFileStream(filePath, NativeFileMode.Open, NativeFileAccess.Read, NativeFileShare.Read);
                var soundStream = new SoundStream(stream);
                var buffer = new AudioBuffer(soundStream);
                soundEffect = new SoundEffect();
                soundEffect.buffer = buffer;
                soundEffect.format = soundStream.Format;
                soundEffect.packetInfo = soundStream.DecodedPacketsInfo;
                soundEffect.fileName = filePath;
                // The effect is cached only after all of its fields are set, so a failure earlier
                // in the block leaves no cache entry.
                cachedSoundEffects.Add(filePath, soundEffect);

                stream.Dispose();
                soundStream.Dispose();

                int sampleRate = soundEffect.Format.SampleRate;
                int configSampleRate = AppConfiguration.AudioSampleRate;
            }
            catch (Exception e)
            {
                // file not found or could not be loaded
                // return nill
            }

            

            // Null when loading failed, since the catch swallows the exception.
            return soundEffect;
        }

        /// <summary>
        /// The bytes are taken as raw PCM; by default they are read as 48000 Hz, stereo, 16-bit,
        /// and a different layout must be passed explicitly.
        /// </summary>
        public static SoundEffect Create(byte[] buffer, int sampleRate = 48000, int channelCount = 2, int bitDepth = 16)
        {
            var dataStream = DataStream.Create(buffer, true, false);
            var format = new WaveFormat(sampleRate, bitDepth, channelCount);
            var audioBuffer = new AudioBuffer(dataStream);
            var result = new SoundEffect();
            result.buffer = audioBuffer;
            result.format = format;
            result.packetInfo = null;

            int sampleRate2 = result.Format.SampleRate;
            int configSampleRate = AppConfiguration.AudioSampleRate;

            return result;
        }

        public static void ClearCachedSoundEffects()
        {
            // The values are copied and the cache cleared first, so each Dispose finds its effect
            // no longer cached and nothing modifies the dictionary during the loop.
            var soundEffects = cachedSoundEffects.Values.ToList();
            cachedSoundEffects.Clear();
            foreach (var soundEffect in soundEffects)
            {
                soundEffect.Dispose();
            }
        }

        #endregion
    }
}
