/*
 * Keeps one shared default TimePointStopwatch and a registry of named stopwatches, each created
 * the first time its id is asked for. Every WriteLine overload forwards to the matching
 * WriteLineIf with condition true, and WriteLineIf returns early when LoggerEnabled is false. All
 * state is static, so the stopwatches and the flag are shared across the process.
 */
using System.Collections.Generic;

namespace PlatformPCL.Diagnostics
{
    public class DebugHelper
    {
        /// <summary>
        /// Keyed by the id passed to Watch, so each distinct id maps to one stopwatch.
        /// </summary>
        static Dictionary<string, TimePointStopwatch> watches = new Dictionary<string, TimePointStopwatch>();
        static TimePointStopwatch timePointStopwatch = new TimePointStopwatch();

        static DebugHelper()
        {
            LoggerEnabled = true;
        }

        public static bool LoggerEnabled { get; set; }

        public static TimePointStopwatch DefaultStopwatch { get { return timePointStopwatch; } } 

        /// <summary>
        /// Creates a stopwatch for an unseen id, so repeated calls with the same id return the same
        /// instance; a null id makes the dictionary lookup throw.
        /// </summary>
        public static TimePointStopwatch Watch(string id)
        {
            if (!watches.ContainsKey(id))
            {
                watches[id] = new TimePointStopwatch();
            }

            return watches[id];
        }

        public static void WriteLine(object value)
        {
            WriteLineIf(true, value);
        }

        public static void WriteLine(string message)
        {
            WriteLineIf(true, message);
        }

        public static void WriteLine(string format, params object[] args)
        {
            WriteLineIf(true, format, args);
        }

        public static void WriteLineIf(bool condition, object value)
        {
            if (!LoggerEnabled) return;
        }

        public static void WriteLineIf(bool condition, string message)
        {
            if (!LoggerEnabled) return;
        }

        public static void WriteLineIf(bool condition, string format, params object[] args)
        {
            if (!LoggerEnabled) return;
        }
    }
}
