/*
 * Decides once, in the static constructor, whether the device counts as low-memory by comparing
 * MemUtils.TryAllocateMemory's result with 200 × 1024 × 1024; an exception leaves
 * IsLowMemoryDevice false.
 */
using System;
using Windows.Networking.Connectivity;
using Renrebex.WinUtils.Storage;

namespace Renrebex.Utils
{
    public static class MemoryUtils
    {
        private const int lowEndDeviceMemoryThreshold = 200 * 1024 * 1024;

        public static bool IsLowMemoryDevice { get; private set; }

        static MemoryUtils()
        {
            try
            {
                int maxAllocatedMemory = MemUtils.TryAllocateMemory(lowEndDeviceMemoryThreshold);
                IsLowMemoryDevice = maxAllocatedMemory < lowEndDeviceMemoryThreshold;
            }
            catch (Exception)
            {
            }
        }
    }
}
