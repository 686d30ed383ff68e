/*
 * Adapts the Windows Runtime ThreadPoolTimer to the library's Timer abstraction. TimerFactoryImpl
 * turns one-shot requests into a delay with zero period, and periodic requests into zero delay
 * with the given period. TimerImpl then picks the platform timer kind by testing whether the delay
 * is zero. Extend stores a new factory in the base class's _timerFactory field, so timers created
 * through the base class come from here after it runs.
 */
using System;

using Windows.Foundation;
using Windows.System.Threading;

namespace PlatformPCL.Threading
{
    internal class TimerFactoryImpl : TimerFactory
    {
        protected override Timer CreateTimer(TimerElapsedHandler handler, TimeSpan delay)
        {
            return new TimerImpl(handler, delay, TimeSpan.Zero);
        }

        protected override Timer CreateTimer(TimerElapsedHandler handler, TimeSpan delay, TimerDestroyedHandler destroyed)
        {
            return new TimerImpl(handler, delay, TimeSpan.Zero, destroyed);
        }

        protected override Timer CreatePeriodicTimer(TimerElapsedHandler handler, TimeSpan period)
        {
            return new TimerImpl(handler, TimeSpan.Zero, period);
        }

        protected override Timer CreatePeriodicTimer(TimerElapsedHandler handler, TimeSpan period, TimerDestroyedHandler destroyed)
        {
            return new TimerImpl(handler, TimeSpan.Zero, period, destroyed);
        }
    }

    internal class TimerImpl : Timer
    {
        private ThreadPoolTimer timer;

        internal TimerImpl(TimerElapsedHandler handler, TimeSpan delay, TimeSpan period)
        {
            // A zero delay selects the periodic platform timer. The callbacks pass this wrapper,
            // not the platform timer, to the handler, and they skip a null handler.
            if (delay == TimeSpan.Zero)
                timer = ThreadPoolTimer.CreatePeriodicTimer((platfromTimer) => { if (handler != null) handler(this); }, period);
            else
                timer = ThreadPoolTimer.CreateTimer((platfromTimer) => { if (handler != null) handler(this); }, delay);
        }

        internal TimerImpl(TimerElapsedHandler handler, TimeSpan delay, TimeSpan period, TimerDestroyedHandler destroyed)
        {
            // This uses the same selection, and it also gives the platform timer a destroyed
            // callback that passes this wrapper to a non-null destroyed handler.
            if (delay == TimeSpan.Zero)
                timer = ThreadPoolTimer.CreatePeriodicTimer(
                    (platfromTimer) => { if (handler != null) handler(this); },
                    period,
                    (platformTimer) => { if (destroyed != null) destroyed(this); });
            else
                timer = ThreadPoolTimer.CreateTimer(
                    (platfromTimer) => { if (handler != null) handler(this); },
                    delay,
                    (platformTimer) => { if (destroyed != null) destroyed(this); });
        }

        /// <summary>
        /// Delay and Period are read straight from the platform timer, so a periodic timer reports
        /// its creation delay as zero.
        /// </summary>
        public override TimeSpan Delay 
        { 
            get { return timer.Delay; } 
        }

        public override TimeSpan Period
        {
            get { return timer.Period; } 
        }

        public override void Cancel()
        {
            timer.Cancel();
        }

        internal static void Extend()
        {
            _timerFactory = new TimerFactoryImpl();
        }
    }
}
