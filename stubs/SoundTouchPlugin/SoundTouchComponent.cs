// Stands in for the native SoundTouchPlugin component (the SoundTouch library built as a Windows
// Phone runtime component). The work is handed on to the same library as Debian ships it:
// libSoundTouchDll.so.1 (package libsoundtouch1), through its C API.
using System;
using System.Runtime.InteropServices;

namespace SoundTouchPlugin
{
    /// <summary>
    /// One shared processing instance for mono float samples. Tempo and rate are changes in
    /// percent (0 leaves them unchanged), pitch is in semitones.
    /// </summary>
    public static class SoundTouchComponent
    {
        const string Library = "libSoundTouchDll.so.1";

        [DllImport(Library)] static extern IntPtr soundtouch_createInstance();
        [DllImport(Library)] static extern int soundtouch_setSampleRate(IntPtr h, uint srate);
        [DllImport(Library)] static extern int soundtouch_setChannels(IntPtr h, uint numChannels);
        [DllImport(Library)] static extern void soundtouch_setTempoChange(IntPtr h, float newTempo);
        [DllImport(Library)] static extern void soundtouch_setRateChange(IntPtr h, float newRate);
        [DllImport(Library)] static extern void soundtouch_setPitchSemiTones(IntPtr h, float newPitch);
        [DllImport(Library)] static extern void soundtouch_clear(IntPtr h);
        [DllImport(Library)] static extern int soundtouch_flush(IntPtr h);
        [DllImport(Library)] static extern unsafe int soundtouch_putSamples(IntPtr h, float* samples, uint numSamples);
        [DllImport(Library)] static extern unsafe uint soundtouch_receiveSamples(IntPtr h, float* outBuffer, uint maxSamples);

        static IntPtr handle;

        static IntPtr Handle
        {
            get
            {
                if (handle == IntPtr.Zero)
                {
                    handle = soundtouch_createInstance();
                    soundtouch_setChannels(handle, 1);
                }
                return handle;
            }
        }

        /// <summary>
        /// Sets every parameter and drops samples left over from an earlier run.
        /// </summary>
        public static void Configure(float tempo, float pitch, float rate, int sampleRate)
        {
            IntPtr h = Handle;
            soundtouch_clear(h);
            soundtouch_setSampleRate(h, (uint)sampleRate);
            soundtouch_setTempoChange(h, tempo);
            soundtouch_setRateChange(h, rate);
            soundtouch_setPitchSemiTones(h, pitch);
        }

        public static void SetPitchSemiTones(float pitch)
        {
            soundtouch_setPitchSemiTones(Handle, pitch);
        }

        /// <summary>
        /// Puts sizeIn samples in, flushes the pipeline when asked, and takes out at most maxSizeOut
        /// samples. Returns true when any sample came out.
        /// </summary>
        public static unsafe bool ProcessSound(float[] audioIn, int offsetIn, int sizeIn, float[] audioOut, int offsetOut, int maxSizeOut, out int sizeOut, bool flush)
        {
            if (offsetIn < 0 || sizeIn < 0 || offsetIn + sizeIn > audioIn.Length)
            {
                throw new ArgumentOutOfRangeException("sizeIn");
            }
            if (offsetOut < 0 || maxSizeOut < 0 || offsetOut + maxSizeOut > audioOut.Length)
            {
                throw new ArgumentOutOfRangeException("maxSizeOut");
            }

            IntPtr h = Handle;
            fixed (float* input = audioIn)
            fixed (float* output = audioOut)
            {
                if (sizeIn > 0)
                {
                    soundtouch_putSamples(h, input + offsetIn, (uint)sizeIn);
                }
                if (flush)
                {
                    soundtouch_flush(h);
                }
                sizeOut = maxSizeOut > 0 ? (int)soundtouch_receiveSamples(h, output + offsetOut, (uint)maxSizeOut) : 0;
            }
            return sizeOut > 0;
        }
    }
}
