/*
 * Abstract timer whose static creators all forward to a factory held in a protected static field,
 * which a platform subclass must set first. Calling any creator before that throws
 * NullReferenceException. One-shot timers are set up with a delay, periodic timers with a period.
 * The optional destroyed handler is passed through to the factory unchanged.
 */
using System;

namespace PlatformPCL.Threading
{
	public delegate void TimerElapsedHandler(Timer timer);
	public delegate void TimerDestroyedHandler(Timer timer); 

	public abstract class Timer
	{
		protected static TimerFactory _timerFactory;

		public static Timer CreateTimer(TimerElapsedHandler handler, TimeSpan delay)
		{
			return _timerFactory.CreateTimer(handler, delay);
		}

		public static Timer CreateTimer(
			TimerElapsedHandler handler, TimeSpan delay, TimerDestroyedHandler destroyed)
		{
			return _timerFactory.CreateTimer(handler, delay, destroyed);
		}

		public static Timer CreatePeriodicTimer(TimerElapsedHandler handler, TimeSpan period)
		{
			return _timerFactory.CreatePeriodicTimer(handler, period);
		}

		public static Timer CreatePeriodicTimer(
			TimerElapsedHandler handler, TimeSpan period, TimerDestroyedHandler destroyed)
		{
			return _timerFactory.CreatePeriodicTimer(handler, period, destroyed);
		}

		public abstract TimeSpan Delay { get; }

		public abstract TimeSpan Period { get; }

		public abstract void Cancel();
	}
}
