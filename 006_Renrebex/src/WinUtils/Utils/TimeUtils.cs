using System;

namespace Renrebex.WinUtils.Utils
{
    /// <summary>
    /// Times as milliseconds since the Unix epoch (UTC).
    /// </summary>
    public static class TimeUtils
    {
        private static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        public static long CurrentTimeMillis
        {
            get { return DateTime.UtcNow.ToTimeMillis(); }
        }

        /// <summary>
        /// A DateTime of unspecified kind is taken as local time.
        /// </summary>
        public static long ToTimeMillis(this DateTime dateTime)
        {
            return (long)(dateTime.ToUniversalTime() - Epoch).TotalMilliseconds;
        }

        /// <summary>
        /// The UTC DateTime of the given epoch milliseconds.
        /// </summary>
        public static DateTime ToDateTime(this long timeMillis)
        {
            return Epoch.AddMilliseconds(timeMillis);
        }
    }
}
