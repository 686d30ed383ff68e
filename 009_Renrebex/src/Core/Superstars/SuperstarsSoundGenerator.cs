/*
 * Builds and plays beep sequences. Each beep number selects a row of chatPetsMatrix, whose eight
 * entries pick one of five sine tones from chatPetsFreq. SetupSamples lays those tones end to end,
 * with silent gaps between them, into one 16-bit sample buffer that is wrapped in a
 * SuperstarSound. A single shared instance, created on the first read of Instance, pregenerates
 * the five tones in its constructor, so later buffers are filled by copying instead of recomputing
 * sines. The play methods all work through one currSound field: they start a fresh sound, append a
 * beep to the playing one, or leave it alone. Every play method except PlayPingSound does nothing
 * unless the app is in superstar mode or ForceSSPing was set when the instance was built.
 */
using System;
using Renrebex.Core.Sound;
using Renrebex.Core.Utils;
using Renrebex.TalkingFriends;

namespace Renrebex.Core.Superstars
{
    public class SuperstarsSoundGenerator
    {
        /// <summary>
        /// Backing field for Instance; it stays null until Instance is first read.
        /// </summary>
        private static SuperstarsSoundGenerator chatPetzSoundGenerator;

        /// <summary>
        /// Copied into sampleRate at construction; at this rate the highest tone, 18400, lies below
        /// the 22050 Hz Nyquist limit, so each sine can be represented.
        /// </summary>
        public const int DEFAULT_SAMPLE_RATE = 44100;

        public const int DEFAULT_BIT_DEPTH = 16;

        /// <summary>
        /// Length of every beep buffer in samples, set once by the constructor; SetupSamples and
        /// the public methods treat 0 as "produce nothing".
        /// </summary>
        private int bufferSizeInSamples;
        /// <summary>
        /// A float copy of pi, so the phase step in GenerateChatPetzTone stays in float arithmetic.
        /// </summary>
        float PI = (float) Math.PI;

        private int sampleRate;
        /// <summary>
        /// sndLen is the number of samples in one tone, and silenceLen is the number of zero
        /// samples between consecutive tones.
        /// </summary>
        private int sndLen;
        private int silenceLen;

        /// <summary>
        /// startPos is the length of the linear fade-in at the start of each tone and of the
        /// fade-out at its end; endPos is the sample index where the fade-out begins.
        /// </summary>
        private int startPos;
        private int endPos;

        /// <summary>
        /// PlaySound gives this beep number priority: while it is the current sound, any request
        /// replaces it, and while another sound plays, only this number is appended.
        /// </summary>
        public static int ALL_DOLLS_DOMINANT_BEEP_ID = 218;
        /// <summary>
        /// Clock reading taken by the last PlayRepeatingSound call that ran in superstar mode or
        /// with forced ping; 0 until then.
        /// </summary>
        private long lastRepeatingBeepTime;
        /// <summary>
        /// Minimum gap, in the units of TimeUtils.CurrentTimeMillis, between repeating beeps
        /// started through PlayRepeatingSoundIfTimedOut.
        /// </summary>
        public static long ALL_DOLLS_DOMINANT_BEEP_TIMEOUT = 30000;

        /// <summary>
        /// Tone frequencies, indexed by tone number minus one: tone 1 uses 17575 and tone 5 uses
        /// 18400, both taken relative to sampleRate in the sine.
        /// </summary>
        int[] chatPetsFreq = new int[] {
                                           17575,
                                           17800,
                                           17975,
                                           18170,
                                           18400
                                       };

        /// <summary>
        /// One row per beep number, each holding eight tone numbers from 1 to 5; the row index is
        /// the beep number passed to SetupSamples, so a number outside the rows throws
        /// IndexOutOfRangeException there, and GetLength(1), which is 8, sizes the buffer.
        /// </summary>
        int[,] chatPetsMatrix = new int[,] {
                                               { 1, 2, 5, 2, 5, 2, 5, 2 },
                                               { 1, 3, 4, 2, 5, 2, 5, 2 },
                                               { 1, 4, 5, 2, 5, 2, 5, 2 },
                                               { 1, 5, 3, 2, 5, 2, 5, 2 },
                                               { 1, 2, 4, 3, 4, 2, 5, 2 },
                                               { 1, 3, 5, 3, 4, 2, 5, 2 },
                                               { 1, 4, 2, 3, 4, 2, 5, 2 },
                                               { 1, 5, 4, 3, 4, 2, 5, 2 },
                                               { 1, 2, 5, 4, 5, 2, 5, 2 },
                                               { 1, 3, 2, 4, 5, 2, 5, 2 },
                                               { 1, 4, 2, 4, 5, 2, 5, 2 },
                                               { 1, 5, 3, 4, 5, 2, 5, 2 },
                                               { 1, 2, 3, 5, 3, 2, 5, 2 },
                                               { 1, 3, 4, 5, 3, 2, 5, 2 },
                                               { 1, 4, 3, 5, 3, 2, 5, 2 },
                                               { 1, 5, 2, 5, 3, 2, 5, 2 },
                                               { 1, 2, 5, 2, 4, 3, 4, 2 },
                                               { 1, 3, 4, 2, 4, 3, 4, 2 },
                                               { 1, 4, 5, 2, 4, 3, 4, 2 },
                                               { 1, 5, 3, 2, 4, 3, 4, 2 },
                                               { 1, 2, 4, 3, 5, 3, 4, 2 },
                                               { 1, 3, 5, 3, 5, 3, 4, 2 },
                                               { 1, 4, 2, 3, 5, 3, 4, 2 },
                                               { 1, 5, 4, 3, 5, 3, 4, 2 },
                                               { 1, 2, 5, 4, 2, 3, 4, 2 },
                                               { 1, 3, 2, 4, 2, 3, 4, 2 },
                                               { 1, 4, 2, 4, 2, 3, 4, 2 },
                                               { 1, 5, 3, 4, 2, 3, 4, 2 },
                                               { 1, 2, 3, 5, 4, 3, 4, 2 },
                                               { 1, 3, 4, 5, 4, 3, 4, 2 },
                                               { 1, 4, 3, 5, 4, 3, 4, 2 },
                                               { 1, 5, 2, 5, 4, 3, 4, 2 },
                                               { 1, 2, 5, 2, 5, 4, 5, 2 },
                                               { 1, 3, 4, 2, 5, 4, 5, 2 },
                                               { 1, 4, 5, 2, 5, 4, 5, 2 },
                                               { 1, 5, 3, 2, 5, 4, 5, 2 },
                                               { 1, 2, 4, 3, 2, 4, 5, 2 },
                                               { 1, 3, 5, 3, 2, 4, 5, 2 },
                                               { 1, 4, 2, 3, 2, 4, 5, 2 },
                                               { 1, 5, 4, 3, 2, 4, 5, 2 },
                                               { 1, 2, 5, 4, 2, 4, 5, 2 },
                                               { 1, 3, 2, 4, 2, 4, 5, 2 },
                                               { 1, 4, 2, 4, 2, 4, 5, 2 },
                                               { 1, 5, 3, 4, 2, 4, 5, 2 },
                                               { 1, 2, 3, 5, 3, 4, 5, 2 },
                                               { 1, 3, 4, 5, 3, 4, 5, 2 },
                                               { 1, 4, 3, 5, 3, 4, 5, 2 },
                                               { 1, 5, 2, 5, 3, 4, 5, 2 },
                                               { 1, 2, 5, 2, 3, 5, 3, 2 },
                                               { 1, 3, 4, 2, 3, 5, 3, 2 },
                                               { 1, 4, 5, 2, 3, 5, 3, 2 },
                                               { 1, 5, 3, 2, 3, 5, 3, 2 },
                                               { 1, 2, 4, 3, 4, 5, 3, 2 },
                                               { 1, 3, 5, 3, 4, 5, 3, 2 },
                                               { 1, 4, 2, 3, 4, 5, 3, 2 },
                                               { 1, 5, 4, 3, 4, 5, 3, 2 },
                                               { 1, 2, 5, 4, 3, 5, 3, 2 },
                                               { 1, 3, 2, 4, 3, 5, 3, 2 },
                                               { 1, 4, 2, 4, 3, 5, 3, 2 },
                                               { 1, 5, 3, 4, 3, 5, 3, 2 },
                                               { 1, 2, 3, 5, 2, 5, 3, 2 },
                                               { 1, 3, 4, 5, 2, 5, 3, 2 },
                                               { 1, 4, 3, 5, 2, 5, 3, 2 },
                                               { 1, 5, 2, 5, 2, 5, 3, 2 },
                                               { 1, 2, 5, 2, 5, 2, 4, 3 },
                                               { 1, 3, 4, 2, 5, 2, 4, 3 },
                                               { 1, 4, 5, 2, 5, 2, 4, 3 },
                                               { 1, 5, 3, 2, 5, 2, 4, 3 },
                                               { 1, 2, 4, 3, 4, 2, 4, 3 },
                                               { 1, 3, 5, 3, 4, 2, 4, 3 },
                                               { 1, 4, 2, 3, 4, 2, 4, 3 },
                                               { 1, 5, 4, 3, 4, 2, 4, 3 },
                                               { 1, 2, 5, 4, 5, 2, 4, 3 },
                                               { 1, 3, 2, 4, 5, 2, 4, 3 },
                                               { 1, 4, 2, 4, 5, 2, 4, 3 },
                                               { 1, 5, 3, 4, 5, 2, 4, 3 },
                                               { 1, 2, 3, 5, 3, 2, 4, 3 },
                                               { 1, 3, 4, 5, 3, 2, 4, 3 },
                                               { 1, 4, 3, 5, 3, 2, 4, 3 },
                                               { 1, 5, 2, 5, 3, 2, 4, 3 },
                                               { 1, 2, 5, 2, 4, 3, 5, 3 },
                                               { 1, 3, 4, 2, 4, 3, 5, 3 },
                                               { 1, 4, 5, 2, 4, 3, 5, 3 },
                                               { 1, 5, 3, 2, 4, 3, 5, 3 },
                                               { 1, 2, 4, 3, 5, 3, 5, 3 },
                                               { 1, 3, 5, 3, 5, 3, 5, 3 },
                                               { 1, 4, 2, 3, 5, 3, 5, 3 },
                                               { 1, 5, 4, 3, 5, 3, 5, 3 },
                                               { 1, 2, 5, 4, 2, 3, 5, 3 },
                                               { 1, 3, 2, 4, 2, 3, 5, 3 },
                                               { 1, 4, 2, 4, 2, 3, 5, 3 },
                                               { 1, 5, 3, 4, 2, 3, 5, 3 },
                                               { 1, 2, 3, 5, 4, 3, 5, 3 },
                                               { 1, 3, 4, 5, 4, 3, 5, 3 },
                                               { 1, 4, 3, 5, 4, 3, 5, 3 },
                                               { 1, 5, 2, 5, 4, 3, 5, 3 },
                                               { 1, 2, 5, 2, 5, 4, 2, 3 },
                                               { 1, 3, 4, 2, 5, 4, 2, 3 },
                                               { 1, 4, 5, 2, 5, 4, 2, 3 },
                                               { 1, 5, 3, 2, 5, 4, 2, 3 },
                                               { 1, 2, 4, 3, 2, 4, 2, 3 },
                                               { 1, 3, 5, 3, 2, 4, 2, 3 },
                                               { 1, 4, 2, 3, 2, 4, 2, 3 },
                                               { 1, 5, 4, 3, 2, 4, 2, 3 },
                                               { 1, 2, 5, 4, 2, 4, 2, 3 },
                                               { 1, 3, 2, 4, 2, 4, 2, 3 },
                                               { 1, 4, 2, 4, 2, 4, 2, 3 },
                                               { 1, 5, 3, 4, 2, 4, 2, 3 },
                                               { 1, 2, 3, 5, 3, 4, 2, 3 },
                                               { 1, 3, 4, 5, 3, 4, 2, 3 },
                                               { 1, 4, 3, 5, 3, 4, 2, 3 },
                                               { 1, 5, 2, 5, 3, 4, 2, 3 },
                                               { 1, 2, 5, 2, 3, 5, 4, 3 },
                                               { 1, 3, 4, 2, 3, 5, 4, 3 },
                                               { 1, 4, 5, 2, 3, 5, 4, 3 },
                                               { 1, 5, 3, 2, 3, 5, 4, 3 },
                                               { 1, 2, 4, 3, 4, 5, 4, 3 },
                                               { 1, 3, 5, 3, 4, 5, 4, 3 },
                                               { 1, 4, 2, 3, 4, 5, 4, 3 },
                                               { 1, 5, 4, 3, 4, 5, 4, 3 },
                                               { 1, 2, 5, 4, 3, 5, 4, 3 },
                                               { 1, 3, 2, 4, 3, 5, 4, 3 },
                                               { 1, 4, 2, 4, 3, 5, 4, 3 },
                                               { 1, 5, 3, 4, 3, 5, 4, 3 },
                                               { 1, 2, 3, 5, 2, 5, 4, 3 },
                                               { 1, 3, 4, 5, 2, 5, 4, 3 },
                                               { 1, 4, 3, 5, 2, 5, 4, 3 },
                                               { 1, 5, 2, 5, 2, 5, 4, 3 },
                                               { 1, 2, 5, 2, 5, 2, 5, 4 },
                                               { 1, 3, 4, 2, 5, 2, 5, 4 },
                                               { 1, 4, 5, 2, 5, 2, 5, 4 },
                                               { 1, 5, 3, 2, 5, 2, 5, 4 },
                                               { 1, 2, 4, 3, 4, 2, 5, 4 },
                                               { 1, 3, 5, 3, 4, 2, 5, 4 },
                                               { 1, 4, 2, 3, 4, 2, 5, 4 },
                                               { 1, 5, 4, 3, 4, 2, 5, 4 },
                                               { 1, 2, 5, 4, 5, 2, 5, 4 },
                                               { 1, 3, 2, 4, 5, 2, 5, 4 },
                                               { 1, 4, 2, 4, 5, 2, 5, 4 },
                                               { 1, 5, 3, 4, 5, 2, 5, 4 },
                                               { 1, 2, 3, 5, 3, 2, 5, 4 },
                                               { 1, 3, 4, 5, 3, 2, 5, 4 },
                                               { 1, 4, 3, 5, 3, 2, 5, 4 },
                                               { 1, 5, 2, 5, 3, 2, 5, 4 },
                                               { 1, 2, 5, 2, 4, 3, 2, 4 },
                                               { 1, 3, 4, 2, 4, 3, 2, 4 },
                                               { 1, 4, 5, 2, 4, 3, 2, 4 },
                                               { 1, 5, 3, 2, 4, 3, 2, 4 },
                                               { 1, 2, 4, 3, 5, 3, 2, 4 },
                                               { 1, 3, 5, 3, 5, 3, 2, 4 },
                                               { 1, 4, 2, 3, 5, 3, 2, 4 },
                                               { 1, 5, 4, 3, 5, 3, 2, 4 },
                                               { 1, 2, 5, 4, 2, 3, 2, 4 },
                                               { 1, 3, 2, 4, 2, 3, 2, 4 },
                                               { 1, 4, 2, 4, 2, 3, 2, 4 },
                                               { 1, 5, 3, 4, 2, 3, 2, 4 },
                                               { 1, 2, 3, 5, 4, 3, 2, 4 },
                                               { 1, 3, 4, 5, 4, 3, 2, 4 },
                                               { 1, 4, 3, 5, 4, 3, 2, 4 },
                                               { 1, 5, 2, 5, 4, 3, 2, 4 },
                                               { 1, 2, 5, 2, 5, 4, 2, 4 },
                                               { 1, 3, 4, 2, 5, 4, 2, 4 },
                                               { 1, 4, 5, 2, 5, 4, 2, 4 },
                                               { 1, 5, 3, 2, 5, 4, 2, 4 },
                                               { 1, 2, 4, 3, 2, 4, 2, 4 },
                                               { 1, 3, 5, 3, 2, 4, 2, 4 },
                                               { 1, 4, 2, 3, 2, 4, 2, 4 },
                                               { 1, 5, 4, 3, 2, 4, 2, 4 },
                                               { 1, 2, 5, 4, 2, 4, 2, 4 },
                                               { 1, 3, 2, 4, 2, 4, 2, 4 },
                                               { 1, 4, 2, 4, 2, 4, 2, 4 },
                                               { 1, 5, 3, 4, 2, 4, 2, 4 },
                                               { 1, 2, 3, 5, 3, 4, 2, 4 },
                                               { 1, 3, 4, 5, 3, 4, 2, 4 },
                                               { 1, 4, 3, 5, 3, 4, 2, 4 },
                                               { 1, 5, 2, 5, 3, 4, 2, 4 },
                                               { 1, 2, 5, 2, 3, 5, 3, 4 },
                                               { 1, 3, 4, 2, 3, 5, 3, 4 },
                                               { 1, 4, 5, 2, 3, 5, 3, 4 },
                                               { 1, 5, 3, 2, 3, 5, 3, 4 },
                                               { 1, 2, 4, 3, 4, 5, 3, 4 },
                                               { 1, 3, 5, 3, 4, 5, 3, 4 },
                                               { 1, 4, 2, 3, 4, 5, 3, 4 },
                                               { 1, 5, 4, 3, 4, 5, 3, 4 },
                                               { 1, 2, 5, 4, 3, 5, 3, 4 },
                                               { 1, 3, 2, 4, 3, 5, 3, 4 },
                                               { 1, 4, 2, 4, 3, 5, 3, 4 },
                                               { 1, 5, 3, 4, 3, 5, 3, 4 },
                                               { 1, 2, 3, 5, 2, 5, 3, 4 },
                                               { 1, 3, 4, 5, 2, 5, 3, 4 },
                                               { 1, 4, 3, 5, 2, 5, 3, 4 },
                                               { 1, 5, 2, 5, 2, 5, 3, 4 },
                                               { 1, 2, 5, 2, 5, 2, 3, 5 },
                                               { 1, 3, 4, 2, 5, 2, 3, 5 },
                                               { 1, 4, 5, 2, 5, 2, 3, 5 },
                                               { 1, 5, 3, 2, 5, 2, 3, 5 },
                                               { 1, 2, 4, 3, 4, 2, 3, 5 },
                                               { 1, 3, 5, 3, 4, 2, 3, 5 },
                                               { 1, 4, 2, 3, 4, 2, 3, 5 },
                                               { 1, 5, 4, 3, 4, 2, 3, 5 },
                                               { 1, 2, 5, 4, 5, 2, 3, 5 },
                                               { 1, 3, 2, 4, 5, 2, 3, 5 },
                                               { 1, 4, 2, 4, 5, 2, 3, 5 },
                                               { 1, 5, 3, 4, 5, 2, 3, 5 },
                                               { 1, 2, 3, 5, 3, 2, 3, 5 },
                                               { 1, 3, 4, 5, 3, 2, 3, 5 },
                                               { 1, 4, 3, 5, 3, 2, 3, 5 },
                                               { 1, 5, 2, 5, 3, 2, 3, 5 },
                                               { 1, 2, 5, 2, 4, 3, 4, 5 },
                                               { 1, 3, 4, 2, 4, 3, 4, 5 },
                                               { 1, 4, 5, 2, 4, 3, 4, 5 },
                                               { 1, 5, 3, 2, 4, 3, 4, 5 },
                                               { 1, 2, 4, 3, 5, 3, 4, 5 },
                                               { 1, 3, 5, 3, 5, 3, 4, 5 },
                                               { 1, 4, 2, 3, 5, 3, 4, 5 },
                                               { 1, 5, 4, 3, 5, 3, 4, 5 },
                                               { 1, 2, 5, 4, 2, 3, 4, 5 },
                                               { 1, 3, 2, 4, 2, 3, 4, 5 },
                                               { 1, 4, 2, 4, 2, 3, 4, 5 },
                                               { 1, 5, 3, 4, 2, 3, 4, 5 },
                                               { 1, 2, 3, 5, 4, 3, 4, 5 },
                                               { 1, 3, 4, 5, 4, 3, 4, 5 },
                                               { 1, 4, 3, 5, 4, 3, 4, 5 },
                                               { 1, 5, 2, 5, 4, 3, 4, 5 },
                                               { 1, 2, 5, 2, 5, 4, 3, 5 },
                                               { 1, 3, 4, 2, 5, 4, 3, 5 },
                                               { 1, 4, 5, 2, 5, 4, 3, 5 },
                                               { 1, 5, 3, 2, 5, 4, 3, 5 },
                                               { 1, 2, 4, 3, 2, 4, 3, 5 },
                                               { 1, 3, 5, 3, 2, 4, 3, 5 },
                                               { 1, 4, 2, 3, 2, 4, 3, 5 },
                                               { 1, 5, 4, 3, 2, 4, 3, 5 },
                                               { 1, 2, 5, 4, 2, 4, 3, 5 },
                                               { 1, 3, 2, 4, 2, 4, 3, 5 },
                                               { 1, 4, 2, 4, 2, 4, 3, 5 },
                                               { 1, 5, 3, 4, 2, 4, 3, 5 },
                                               { 1, 2, 3, 5, 3, 4, 3, 5 },
                                               { 1, 3, 4, 5, 3, 4, 3, 5 },
                                               { 1, 4, 3, 5, 3, 4, 3, 5 },
                                               { 1, 5, 2, 5, 3, 4, 3, 5 },
                                               { 1, 2, 5, 2, 3, 5, 2, 5 },
                                               { 1, 3, 4, 2, 3, 5, 2, 5 },
                                               { 1, 4, 5, 2, 3, 5, 2, 5 },
                                               { 1, 5, 3, 2, 3, 5, 2, 5 },
                                               { 1, 2, 4, 3, 4, 5, 2, 5 },
                                               { 1, 3, 5, 3, 4, 5, 2, 5 },
                                               { 1, 4, 2, 3, 4, 5, 2, 5 },
                                               { 1, 5, 4, 3, 4, 5, 2, 5 },
                                               { 1, 2, 5, 4, 3, 5, 2, 5 },
                                               { 1, 3, 2, 4, 3, 5, 2, 5 },
                                               { 1, 4, 2, 4, 3, 5, 2, 5 },
                                               { 1, 5, 3, 4, 3, 5, 2, 5 },
                                               { 1, 2, 3, 5, 2, 5, 2, 5 },
                                               { 1, 3, 4, 5, 2, 5, 2, 5 },
                                               { 1, 4, 3, 5, 2, 5, 2, 5 },
                                               { 1, 5, 2, 5, 2, 5, 2, 5 }
                                           };

        /// <summary>
        /// Peak sample value before fading, about half of short.MaxValue (16383 against 32767).
        /// </summary>
        float MAX_AMPLITUDE = 16383;
        /// <summary>
        /// One slot per entry of chatPetsFreq, each filled by PregenerateTones with sndLen samples.
        /// </summary>
        private short[][] pregeneratedTones = new short[5][];

        /// <summary>
        /// Becomes true once all five pregenerated tones exist, and switches SetupSamples to its
        /// copy path.
        /// </summary>
        private bool usingPregeneratedTones;
        /// <summary>
        /// Read from AppConfiguration once, at construction, so a later change to that setting does
        /// not reach this instance.
        /// </summary>
        private bool forceSSPing;
        /// <summary>
        /// The single sound the play methods inspect; PlaySound, PlaySoundAfter and PlayPingSound
        /// overwrite it, and StopCurrentSound stops it.
        /// </summary>
        Renrebex.Core.Sound.SuperstarSound currSound;



        /// <summary>
        /// Private, so construction happens only through Instance.
        /// </summary>
        private SuperstarsSoundGenerator()
        {
            forceSSPing = AppConfiguration.ForceSSPing;
            sampleRate = DEFAULT_SAMPLE_RATE;
            // At 44100 Hz: 0.04 s gives 1764 samples per tone, 0.11 s gives 4851 silent samples,
            // and 0.005 s gives 220 (220.5 truncated), so endPos is 1764 - 220 = 1544.
            sndLen = (int)(0.04 * sampleRate);
            silenceLen = (int)(0.11 * sampleRate);
            startPos = (int)(0.005 * sampleRate);
            endPos = sndLen - startPos;
            int minSize = 1000;

            if (minSize > 0)
            {
                // Eight tones and seven gaps, with no silence after the last tone: 8 × 1764 + 7 ×
                // 4851 = 48069 samples.
                bufferSizeInSamples = (chatPetsMatrix.GetLength(1) * sndLen + (chatPetsMatrix.GetLength(1) - 1) * silenceLen);
                // Rounds down to a multiple of 4 and then adds 4, so the result is always a
                // multiple of 4 larger than the raw count: 48069 becomes 48068 and then 48072,
                // leaving three zero samples at the end; an exact multiple still gains 4.
                bufferSizeInSamples = ((bufferSizeInSamples / 4) * 4) + 4;

                if (minSize < bufferSizeInSamples)
                {
                    minSize = bufferSizeInSamples;
                }
            }

            // Must run after sndLen, startPos and endPos are set, because GenerateChatPetzTone
            // reads all three.
            PregenerateTones();
        }

        /// <summary>
        /// Creates the generator on the first read and returns that same object on every later
        /// read.
        /// </summary>
        public static SuperstarsSoundGenerator Instance
        {
            get
            {
                if (chatPetzSoundGenerator == null)
                {
                    chatPetzSoundGenerator = new SuperstarsSoundGenerator();
                }
                return chatPetzSoundGenerator;
            }
        }

        public long LastRepeatingBeepTime
        {
            get { return lastRepeatingBeepTime; }
        }

        /// <summary>
        /// this pregenerates doremi tones
        /// </summary>
        void PregenerateTones()
        {
            // Each slot is exactly sndLen long, matching what GenerateChatPetzTone writes when it
            // starts from offset 0.
            pregeneratedTones[0] = new short[sndLen];
            pregeneratedTones[1] = new short[sndLen];
            pregeneratedTones[2] = new short[sndLen];
            pregeneratedTones[3] = new short[sndLen];
            pregeneratedTones[4] = new short[sndLen];

            // Tone number n goes into slot n - 1, which matches the minus-one lookup in
            // SetupSamples.
            GenerateChatPetzTone(1, pregeneratedTones[0], 0, sampleRate);
            GenerateChatPetzTone(2, pregeneratedTones[1], 0, sampleRate);
            GenerateChatPetzTone(3, pregeneratedTones[2], 0, sampleRate);
            GenerateChatPetzTone(4, pregeneratedTones[3], 0, sampleRate);
            GenerateChatPetzTone(5, pregeneratedTones[4], 0, sampleRate);

            // Set only after all five slots are filled, so SetupSamples never copies from an empty
            // slot.
            usingPregeneratedTones = true;
        }

        /// <summary>
        /// Stops the current sound only if it reports itself playing; a null or finished sound is
        /// left as it is.
        /// </summary>
        private void StopSoundPlayback()
        {

            if (currSound != null && currSound.IsPlaying)
            {
                currSound.Stop();
            }
        }
        /// <summary>
        /// Writes sndLen samples of a faded sine at the frequency of toneNum into audioData,
        /// starting at bufferStart, and returns the count written; toneNum must be 1 to 5, and
        /// audioData needs room for bufferStart + sndLen samples.
        /// </summary>
        int GenerateChatPetzTone(int toneNum, short[] audioData, int bufferStart, int sampleRate)
        {
            float sndFreq = chatPetsFreq[toneNum - 1];
            // Phase advance per sample in radians; for tone 1 at 44100 Hz it is 2π × 17575 / 44100
            // ≈ 2.504.
            float wt = 2 * PI * sndFreq / sampleRate;
            int ptr = bufferStart;

            for (int i = 0; i < sndLen; i++)
            {
                // The phase comes from i rather than from the buffer position, so every tone
                // starts at phase 0 and a pregenerated copy matches a tone generated in place.
                float angle = wt * i;

                float wholeSample = (float)Math.Sin(angle);
                if (i < startPos)
                {
                    // Linear fade-in over the first 220 samples: sample 0 is silent and sample 110
                    // is at half amplitude.
                    wholeSample *= (float)i / startPos;
                }
                else if (i >= endPos)
                {
                    // Fade-out from sample 1544 (factor 220/220 = 1) down to sample 1763 (factor
                    // 1/220), so each tone ends close to zero.
                    wholeSample *= (float)(sndLen - i) / startPos;
                }
                // The scaled value is at most 16383 in magnitude; the clamp keeps it within short
                // range before the narrowing cast.
                long intWholeSample = (long)(wholeSample * MAX_AMPLITUDE);
                audioData[ptr++] = (short)((intWholeSample < short.MinValue) ? short.MinValue : intWholeSample > short.MaxValue ? short.MaxValue : intWholeSample);
            }

            return sndLen;
        }

        /// <summary>
        /// Builds the whole buffer for one beep by placing its eight tones at a stride of sndLen +
        /// silenceLen, which is 6615 samples, and leaves the gaps at the zero default of a new
        /// array; the last tone starts at 7 × 6615 = 46305 and ends at 48069, inside the
        /// 48072-sample buffer.
        /// </summary>
        short[] SetupSamples(int chatPetzBeepNumber)
        {
            if (bufferSizeInSamples == 0)
            {
                return new short[0];
            }

            short[] audioData = new short[bufferSizeInSamples];
            int buffPtr = 0;

            // Generates each tone directly into the buffer; once the constructor has run, the flag
            // is true and the copy branch below is used instead.
            if (usingPregeneratedTones == false)
            {
                for (int i = 0; i < 8; i++)
                {
                    int toneNum = chatPetsMatrix[chatPetzBeepNumber, i];
                    GenerateChatPetzTone(toneNum, audioData, buffPtr, sampleRate);

                    buffPtr += sndLen + silenceLen;
                }
            }
            else
            {
                for (int i = 0; i < 8; i++)
                {
                    // The matrix holds tone numbers 1 to 5 while the pregenerated slots are 0 to
                    // 4, hence the minus one.
                    int toneNum = chatPetsMatrix[chatPetzBeepNumber, i] - 1;
                    System.Array.Copy(pregeneratedTones[toneNum], 0, audioData, buffPtr, sndLen);

                    buffPtr += sndLen + silenceLen;
                }
            }

            return audioData;
        }

        /// <summary>
        /// Stops any playing sound first and then plays either the given sound or a new one built
        /// from the beep number, passing that number to Play; the number is range-checked only when
        /// a new sound must be built.
        /// </summary>
        private void GenerateChatPetzSound(int chatPetzBeepNumber, SuperstarSound snd)
        {
            if (snd == null)
            {
                if (chatPetzBeepNumber > 256 || chatPetzBeepNumber < 0)
                {
                    throw new ArgumentException("Wrong chat petz beep number entered: " + chatPetzBeepNumber + " Valid numbers are 0-255");
                }
            }

            //do not play it low sampling rates
            if (sampleRate < 40000)
            {
                return;
            }

            StopSoundPlayback();

            if (snd == null)
            {
                currSound = CreateSound(chatPetzBeepNumber);
            }
            else
            {
                currSound = snd;
            }

            currSound.Play(chatPetzBeepNumber);
        }

        /// <summary>
        /// Plays dance beep.
        /// </summary>
        /// <param name="chatPetzSoundIndex">sound index which describes beat, melody, ....</param>
        public void PlaySound(int chatPetzSoundIndex)
        {
            // Playback happens only in superstar mode or with the ping forced at construction.
            if (!(Renrebex.TalkingFriends.TalkingFriendsApplicationSettings.IsSuperStarMode || forceSSPing))
            {
                return;
            }
            if (bufferSizeInSamples == 0)
            {
                return;
            }

            // Replaces currSound with a fresh sound for this index when there is none, when the
            // last one has finished, or when the dominant beep is the current sound.
            if (currSound == null || currSound.IsPlaying == false || currSound.BeepIndex == ALL_DOLLS_DOMINANT_BEEP_ID)
            {
                currSound = CreateSound(chatPetzSoundIndex);
                currSound.Play(chatPetzSoundIndex);
            }
            else
            {
                // While another beep is playing, only the dominant beep is appended to it through
                // AppendBeep; any other index is dropped.
                if (chatPetzSoundIndex == ALL_DOLLS_DOMINANT_BEEP_ID)
                {
                    currSound.AppendBeep(ALL_DOLLS_DOMINANT_BEEP_ID);
                }
            }
        }

        /// <summary>
        /// Plays ping (or for that matter any) beep
        /// </summary>
        /// <param name="snd">SuperstarSound instance</param>
        public void PlayPingSound(Renrebex.Core.Sound.SuperstarSound snd)
        {
            // Unlike the other play methods, this one has no mode check.
            if (bufferSizeInSamples == 0)
            {
                return;
            }

            // The caller's sound becomes currSound and is played with index 0, so later PlaySound
            // and PlaySoundAfter calls judge it by its IsPlaying and BeepIndex; a null snd throws
            // NullReferenceException at Play.
            currSound = snd;
            snd.Play(0);
        }

        /// <summary>
        /// Plays dance beep.
        /// </summary>
        /// <param name="prevSound">if another sound is currently being played, this function plays sound defined by beep only if sound prevSound is being played</param>
        /// <param name="beep">sound index which describes beat, melody, ....</param>
        public void PlaySoundAfter(int prevSound, int beep)
        {
            if (!(Renrebex.TalkingFriends.TalkingFriendsApplicationSettings.IsSuperStarMode || forceSSPing))
            {
                return;
            }
            if (bufferSizeInSamples == 0)
            {
                return;
            }

            // Appends when the playing sound's beep index equals prevSound, plays a fresh sound for
            // beep when nothing is playing, and otherwise leaves the playing sound alone.
            if (currSound != null && currSound.BeepIndex == prevSound && currSound.IsPlaying)
            {
                currSound.AppendBeep(beep);
            }
            else
            {
                if (currSound == null || !currSound.IsPlaying)
                {
                    currSound = CreateSound(beep);
                    currSound.Play(beep);
                }
            }
        }

        /// <summary>
        /// Stops currently playing sound.
        /// </summary>
        public void StopCurrentSound()
        {
            if (bufferSizeInSamples == 0)
            {
                return;
            }

            // Stop is called on any current sound, whether or not it is still playing, but only in
            // superstar mode or with forced ping.
            if (Renrebex.TalkingFriends.TalkingFriendsApplicationSettings.IsSuperStarMode || forceSSPing)
            {
                if (currSound != null)
                {
                    currSound.Stop();
                }
            }
        }

		/// <summary>
		/// Plays repeating sound after its interval has passed
		/// </summary>
		public void PlayRepeatingSoundIfTimedOut(int dominantBeep) {
			// Because lastRepeatingBeepTime starts at 0, the first call plays once the clock
			// exceeds the timeout; after that, calls made within 30000 of the last repeating beep
			// do nothing, and exactly 30000 later is still too early because the test is strict.
			if (TimeUtils.CurrentTimeMillis() - lastRepeatingBeepTime > ALL_DOLLS_DOMINANT_BEEP_TIMEOUT) {
				PlayRepeatingSound(dominantBeep);
			}
		}
		
		/// <summary>
		/// Plays repeating sound - all other dance sounds should stop playing.
		/// </summary>
		public void PlayRepeatingSound(int dominantBeep) {
			if (bufferSizeInSamples == 0) {
				return;
			}

            if (Renrebex.TalkingFriends.TalkingFriendsApplicationSettings.IsSuperStarMode || forceSSPing)
            {
                // The timestamp is taken before PlaySound, so it advances even when PlaySound
                // leaves a playing sound alone because dominantBeep is not the priority beep.
                lastRepeatingBeepTime = TimeUtils.CurrentTimeMillis();
				PlaySound(dominantBeep);
			}
		}

        public SuperstarSound CreateSound(int chatPetzBeepNumber)
        {
            // Every call allocates a new bufferSizeInSamples-long buffer, 48072 samples at the
            // default rate.
            return new SuperstarSound(SetupSamples(chatPetzBeepNumber));
        }

        /// <summary>
        /// Plays a random beep from beeps
        /// </summary>
        /// <param name="beeps">beeps to choose from</param>
        public void PlaySoundORArray(int[] beeps)
        {
            if (bufferSizeInSamples == 0)
            {
                return;
            }

            if (beeps == null)
            {
                throw new Exception("Beeps are not valid");
            }


            // NextDouble returns a value in [0, 1), so index ranges over 0 to Length - 1; for
            // example, length 3 and 0.7 give (int)2.1 = 2. An empty array gives index 0, and
            // beeps[0] then throws IndexOutOfRangeException.
            int index = (int)(beeps.Length * (new Random()).NextDouble());

            PlaySound(beeps[index]);
        }

        /// <summary>
        /// Same random choice as PlaySoundORArray, taking the candidates as separate arguments.
        /// </summary>
        public void PlaySoundOR(params int[] beeps)
        {
            if (bufferSizeInSamples == 0)
            {
                return;
            }

            if (beeps == null)
            {
                throw new Exception("Beeps are not valid");
            }


            int index = (int)(beeps.Length * (new Random()).NextDouble());

            PlaySound(beeps[index]);
        }

        /// <summary>
        /// Picks one beep at random in the same way and passes it to PlaySoundAfter with prevSound
        /// unchanged.
        /// </summary>
        public void PlaySoundAfterOR(int prevSound, params int[] beeps)
        {
            if (bufferSizeInSamples == 0)
            {
                return;
            }

            if (beeps == null)
            {
                throw new Exception("Beeps are not valid");
            }


            int index = (int)(beeps.Length * (new Random()).NextDouble());

            PlaySoundAfter(prevSound, beeps[index]);
        }
    }
}
