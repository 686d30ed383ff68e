/*
 * Supplies millisecond timestamps, counted in UTC from the Unix epoch.
 */
using System;

namespace Renrebex.Core.Utils
{
    public class TimeUtils
    {
        private static readonly DateTime Jan1st1970 = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        private static DateTime date70 = new DateTime(1970, 1, 1, 0, 0, 0);
        private static DateTime date2001 = new DateTime(2001, 1, 1);

        public static long CurrentTimeMillis()
        {
            // Returns the current time in milliseconds in UTC.

            return (long) (System.DateTime.UtcNow - Jan1st1970).TotalMilliseconds;
        }

        [Obsolete("CurrentMiliseconds() is deprecated, please use CurrentTimeMillis instead.")]
        public static long CurrentMiliseconds()
        {
            // Counts from DateTime's zero point in local time rather than from the Unix epoch in
            // UTC, so its values cannot be compared with CurrentTimeMillis.
            return System.DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;
        }
    }
}
