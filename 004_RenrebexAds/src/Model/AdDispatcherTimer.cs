using System;
using Windows.UI.Xaml;

namespace Renrebex.Ads.Model
{
    /// <summary>
    /// DispatcherTimer that also reports milliseconds since the last Start.
    /// </summary>
    public class AdDispatcherTimer : DispatcherTimer 
    {
        // Time at which the timer was (re)started
        private DateTime startedAt;

        // TimeElapsed represents the elapsed time in milliseconds since the (re)starting;
        public int TimeElapsed
        {
            get
            {
                // A timer that was never started reports 0.
                if (startedAt == DateTime.MinValue)
                    return 0;

                // Uses wall-clock time, so a clock change can give a negative or jumped value; the
                // int cast overflows after about 24.8 days.
                return (int)(DateTime.Now - startedAt).TotalMilliseconds;
            }
        }

        /// <summary>
        /// Start is hidden with new, so a call made through a DispatcherTimer reference does not
        /// reset startedAt.
        /// </summary>
        public new void Start()
        {
            base.Start();
            this.startedAt = DateTime.Now;
        }
    }
}
