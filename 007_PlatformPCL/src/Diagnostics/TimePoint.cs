/*
 * Records a stopwatch's elapsed milliseconds and ticks when Mark is called. Logging is gated first
 * by DebugHelper.LoggerEnabled and then by this type's own static LoggerEnabled flag.
 */
using System.Diagnostics;

namespace PlatformPCL.Diagnostics
{
    public struct TimePoint
    {
        long milliseconds, ticks;
        Stopwatch stopwatch;

        static TimePoint()
        {
            LoggerEnabled = true;
        }

        public TimePoint(Stopwatch stopwatch)
        {
            this.milliseconds = 0;
            this.ticks = 0;
            this.stopwatch = stopwatch;
        }

        public static bool LoggerEnabled { get; set; }

        public long Milliseconds { get { return milliseconds; } }
        public long Ticks { get { return ticks; } }

        /// <summary>
        /// Reads both elapsed values at one moment and returns this value, so a chained call like
        /// watch["a"].Mark().LogMillis(text) uses the fresh readings.
        /// </summary>
        public TimePoint Mark()
        {
            milliseconds = stopwatch.ElapsedMilliseconds;
            ticks = stopwatch.ElapsedTicks;
            return this;
        }

        public void LogMillis(string message)
        {
            Log(message, milliseconds);
        }

        public void LogTicks(string message)
        {
            Log(message, ticks);
        }

        /// <summary>
        /// Both switches must be on: DebugHelper.LoggerEnabled is checked first, then this type's
        /// own flag.
        /// </summary>
        void Log(string message, long value)
        {
            if(!DebugHelper.LoggerEnabled)
                return;

            if (LoggerEnabled)
            {
            }
        }
    }
}
