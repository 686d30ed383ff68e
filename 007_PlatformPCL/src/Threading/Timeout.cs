/*
 * Infinite is the -1 sentinel used by threading APIs; InfiniteTimeSpan uses TimeSpan.MaxValue
 * instead.
 */
using System;

namespace PlatformPCL.Threading
{
	public static class Timeout
	{
		public const int Infinite = -1;
		public static readonly TimeSpan InfiniteTimeSpan = TimeSpan.MaxValue;
	}
}
