/*
 * Sends text messages as verbose event 1 through one private EventSource instance, so tracing
 * tools can collect them.
 */
using System.Diagnostics.Tracing;

namespace Renrebex.Utils
{
	public sealed class ProfilerLogger : EventSource
	{
		private static ProfilerLogger instance = new ProfilerLogger();
		
		private ProfilerLogger() { }
		
		public static void Write(string message)
		{
			instance.WriteInternal(message);
		}
		
		[Event(1, Level=EventLevel.Verbose)]
		private void WriteInternal(string message)
		{
			WriteEvent(1, message);
		}
	}
}
