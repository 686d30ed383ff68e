// Stands in for the native libvpx component's memory probe (Libvpx.MemUtils).
using System;

namespace Libvpx
{
    public static class MemUtils
    {
        /// <summary>
        /// How many of the requested bytes the process could still take: the requested amount, or
        /// less when the runtime reports less memory free.
        /// </summary>
        public static int AvailableMemory(int requiredBytes)
        {
            GCMemoryInfo info = GC.GetGCMemoryInfo();
            long free = info.TotalAvailableMemoryBytes - info.MemoryLoadBytes;
            return (int)Math.Max(0, Math.Min(free, requiredBytes));
        }
    }
}
