/*
 * Returns whole milliseconds elapsed since the Unix epoch, measured from current UTC time;
 * fractions are truncated.
 */
using System;

namespace Renrebex.Utils
{
    public static class SystemUtils
    {
        public static long CurrentTimeMillis()
        {
            return (long)(DateTime.UtcNow - Jan1st1970).TotalMilliseconds;
        }

        private static readonly DateTime Jan1st1970 = new DateTime
            (1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
    }
}
