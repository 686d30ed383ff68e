/*
 * A stopwatch that hands out TimePoint values bound to itself; each is keyed by name and created
 * on first access.
 */
using System.Collections.Generic;
using System.Diagnostics;

namespace PlatformPCL.Diagnostics
{
    public class TimePointStopwatch : Stopwatch
    {
        Dictionary<string, TimePoint> timePoints = new Dictionary<string, TimePoint>();

        /// <summary>
        /// Integer keys are turned into strings and share the string table, so this[3] and
        /// this["3"] return the same entry.
        /// </summary>
        public TimePoint this[int index]
        {
            get
            {
                return this[string.Empty + index];
            }
        }

        public TimePoint this[string index]
        {
            get
            {
                if (!timePoints.ContainsKey(index))
                {
                    timePoints[index] = new TimePoint(this);
                }

                return timePoints[index];
            }
        }
    }
}
