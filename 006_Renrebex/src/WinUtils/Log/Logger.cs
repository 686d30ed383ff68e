using System;
using System.Globalization;
using System.Text;

namespace Renrebex.WinUtils.Log
{
    /// <summary>
    /// Writes tagged log lines to the debug output and keeps the lines of the running session in
    /// memory, so a crash report can save them (GetCrashLog). Debug and verbose lines are kept
    /// only while DebugEnabled is true. Logging never throws.
    /// </summary>
    public static class Logger
    {
        private static readonly object Lock = new object();
        private static readonly StringBuilder SessionLog = new StringBuilder();
        private static string emailAddress;

#if DEBUG
        private const bool DebugBuild = true;
#else
        private const bool DebugBuild = false;
#endif

        public static bool DebugEnabled
        {
            get { return DebugBuild; }
        }

        #region Tagged

        public static void VerboseT(string tag, string format, params object[] args)
        {
            if (DebugEnabled)
                Write("V", tag, null, format, args);
        }

        public static void DebugT(string tag, string format, params object[] args)
        {
            if (DebugEnabled)
                Write("D", tag, null, format, args);
        }

        public static void DebugT(string tag, Exception e, string format, params object[] args)
        {
            if (DebugEnabled)
                Write("D", tag, e, format, args);
        }

        public static void InfoT(string tag, string format, params object[] args)
        {
            Write("I", tag, null, format, args);
        }

        public static void WarnT(string tag, string format, params object[] args)
        {
            Write("W", tag, null, format, args);
        }

        public static void ErrorT(string tag, string format, params object[] args)
        {
            Write("E", tag, null, format, args);
        }

        public static void ErrorT(string tag, Exception e, string format, params object[] args)
        {
            Write("E", tag, e, format, args);
        }

        #endregion

        #region Untagged

        public static void Debug(string format, params object[] args)
        {
            if (DebugEnabled)
                Write("D", null, null, format, args);
        }

        public static void Warn(string tag, string message)
        {
            Write("W", tag, null, message, null);
        }

        public static void Error(string tag, Exception e, string message)
        {
            Write("E", tag, e, message, null);
        }

        public static void Error(Exception e, string message)
        {
            Write("E", null, e, message, null);
        }

        #endregion

        #region Session log

        /// <summary>
        /// The address crash reports are meant for; it heads the crash log once set.
        /// </summary>
        public static void SetEmailAddress(string address)
        {
            lock (Lock)
            {
                emailAddress = address;
            }
        }

        /// <summary>
        /// The lines logged since the start of the session (or the last clear). With clear, the
        /// kept lines are dropped after reading.
        /// </summary>
        public static string GetCrashLog(bool clear)
        {
            lock (Lock)
            {
                string log = SessionLog.ToString();
                if (!String.IsNullOrEmpty(emailAddress))
                    log = "Crash report address: " + emailAddress + Environment.NewLine + log;
                if (clear)
                    SessionLog.Clear();
                return log;
            }
        }

        public static void ClearSavedLog()
        {
            lock (Lock)
            {
                SessionLog.Clear();
            }
        }

        /// <summary>
        /// Flushes the debug output; the kept lines stay readable.
        /// </summary>
        public static void Cleanup()
        {
            System.Diagnostics.Debug.Flush();
        }

        #endregion

        private static void Write(string level, string tag, Exception e, string format, object[] args)
        {
            try
            {
                string message = Format(format, args);
                var line = new StringBuilder();
                line.Append(DateTime.Now.ToString("HH:mm:ss.fff", CultureInfo.InvariantCulture)).Append(' ').Append(level);
                if (tag != null)
                    line.Append('/').Append(tag);
                line.Append(": ").Append(message);
                if (e != null)
                    line.Append(Environment.NewLine).Append(e);

                string text = line.ToString();
                System.Diagnostics.Debug.WriteLine(text);
                lock (Lock)
                {
                    SessionLog.AppendLine(text);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Messages without arguments are used as they are, so braces in them (JSON) are kept. A
        /// format that does not fit its arguments keeps the format text and lists the arguments.
        /// </summary>
        private static string Format(string format, object[] args)
        {
            if (format == null)
                format = String.Empty;
            if (args == null || args.Length == 0)
                return format;
            try
            {
                return String.Format(CultureInfo.InvariantCulture, format, args);
            }
            catch (FormatException)
            {
                return format + " " + String.Join(", ", args);
            }
        }
    }
}
