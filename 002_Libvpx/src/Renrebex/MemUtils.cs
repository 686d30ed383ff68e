/*
 * Wraps Libvpx.MemUtils.AvailableMemory: one method compares its result to the request, the other
 * returns it raw.
 */
namespace Renrebex {
public class MemUtils {
    public static bool IsMemoryAvailable (int requiredBytes) {
        return Libvpx.MemUtils.AvailableMemory(requiredBytes) >= requiredBytes;
    }

    public static int TryAllocateMemory (int requiredBytes) {
        return Libvpx.MemUtils.AvailableMemory(requiredBytes);
    }
}
}
