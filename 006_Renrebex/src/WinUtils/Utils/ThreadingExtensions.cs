using System;
using System.Threading.Tasks;
using Renrebex.WinUtils.Log;

namespace Renrebex.WinUtils.Utils
{
    /// <summary>
    /// UI thread checks and marshalling for code that holds no IDeviceManager; each call hands on
    /// to DeviceManager.Current, whose own implementation does the work.
    /// </summary>
    public static class ThreadingExtensions
    {
        private const string Tag = "ThreadingExtensions";

        public static void CallOnUI(Action action)
        {
            DeviceManager.Current.CallOnUI(action);
        }

        public static void EnsureUiThread()
        {
            DeviceManager.Current.EnsureUiThread();
        }

        public static void EnsureNotUiThread()
        {
            DeviceManager.Current.EnsureNotUiThread();
        }

        /// <summary>
        /// For tasks nobody awaits: a fault is logged as an error instead of going unobserved.
        /// Returns the same task.
        /// </summary>
        public static Task FailOnException(this Task task)
        {
            task.ContinueWith(LogFault, TaskContinuationOptions.OnlyOnFaulted);
            return task;
        }

        public static Task<T> FailOnException<T>(this Task<T> task)
        {
            task.ContinueWith(LogFault, TaskContinuationOptions.OnlyOnFaulted);
            return task;
        }

        private static void LogFault(Task task)
        {
            Exception e = task.Exception.InnerException ?? task.Exception;
            Logger.ErrorT(Tag, e, "Task failed");
        }
    }
}
