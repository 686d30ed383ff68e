/*
 * Abstract creation contract behind Timer's static creators, with one-shot and periodic variants,
 * each with and without a destroyed callback. Its members are protected internal, so only
 * subclasses and this assembly can call them.
 */
using System;

namespace PlatformPCL.Threading
{
	public abstract class TimerFactory
	{
		protected TimerFactory() { }

		protected internal abstract Timer CreateTimer(TimerElapsedHandler handler, TimeSpan delay);
		
		protected internal abstract Timer CreateTimer(
			TimerElapsedHandler handler, TimeSpan delay, TimerDestroyedHandler destroyed);
		
		protected internal abstract Timer CreatePeriodicTimer(
			TimerElapsedHandler handler, TimeSpan period);
		
		protected internal abstract Timer CreatePeriodicTimer(
			TimerElapsedHandler handler, TimeSpan period, TimerDestroyedHandler destroyed);
	}
}
