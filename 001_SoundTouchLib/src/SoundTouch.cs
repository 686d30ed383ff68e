/*
 * Static wrapper that passes tempo, pitch, rate and sample-rate settings and sample buffers
 * straight through to SoundTouchComponent.
 */
using System;
using SoundTouchPlugin;

namespace SoundTouchLib
{
    public class SoundTouch
    {
        public static void InitSoundTouch(float tempo, float pitch, float rate, int sampleRate)
        {
            SoundTouchComponent.Configure(tempo, pitch, rate, sampleRate);
        }

        public static void SetPitch(float pitch)
        {
            SoundTouchComponent.SetPitchSemiTones(pitch);
        }

        [Obsolete("Use another ProcessSound method with predefined arrays for much better performance")]
        public static void ProcessSound(float[] array, out float[] arrayOut, int maxOutLen, bool flush)
        {
            // Allocates a new output buffer of maxOutLen floats on every call; the other overload
            // lets the caller reuse arrays instead.
            arrayOut = new float[maxOutLen];
            // Processes the whole input array from index 0 into the whole output buffer.
            ProcessSound(array, 0, array.Length, arrayOut, 0, arrayOut.Length, out maxOutLen, flush);
        }

        public static bool ProcessSound(float[] audioIn, int offsetIn, int sizeIn, float[] audioOut, int offsetOut, int maxSizeOut, out int sizeOut, bool flush)
        {
            // The result flag and sizeOut come unchanged from SoundTouchComponent.
            return SoundTouchComponent.ProcessSound(audioIn, offsetIn, sizeIn, audioOut, offsetOut, maxSizeOut, out sizeOut, flush);
        }
    }
}
