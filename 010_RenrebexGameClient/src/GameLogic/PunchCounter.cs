/*
 * Counts hits in a 15000 ms window on one shared instance. Increase restarts the count when more
 * than 15000 ms have passed since the last hit. IsSantaAngry needs at least three counted hits,
 * with the latest one less than 15000 ms ago.
 */
using Renrebex.Core.Utils;

namespace Renrebex.GameClient.GameLogic
{
    public class PunchCounter
    {
        private const long RESET_TIME_INTERVAL = 15000;
        
        private int counter;
        private long ts;

        private static readonly PunchCounter instance = new PunchCounter();

        public static PunchCounter Instance
        {
            get
            {
                return instance;
            }
        }

        private bool WasHit
        {
            get
            {
                return TimeUtils.CurrentMiliseconds() - ts < RESET_TIME_INTERVAL;
            }
        }

        public bool IsSantaAngry
        {
            get
            {
                return WasHit && counter >= 3;
            }
        }

        public void Increase()
        {
            long curr = TimeUtils.CurrentMiliseconds();

            // For example, hits at t, t+4000 and t+9000 give a counter of 3 and anger. A hit at
            // t+30000 comes 21000 ms after the last one and restarts the count at 1.
            if (curr - ts > RESET_TIME_INTERVAL)
            {
                counter = 0;
            }

            counter++;
            ts = curr;
        }

        public void ResetCounter()
        {
            counter = 0;
        }

        public void Reset()
        {
            // Both ts and counter are zeroed, unlike ResetCounter, which keeps the last hit time.
            ts = 0;
            counter = 0;
        }

    }
}
