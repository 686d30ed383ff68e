using System;
using System.Threading.Tasks;

namespace PlatformPCL
{
	public static class TaskFireForgetExtensions
	{
		/// <summary>
		/// Forgets the task without reporting new exceptions or waiting for 
		/// its completion and does not handle exceptions.
		/// </summary>
		/// <param name="task">Task.</param>
		public static void Forget(this Task task) { }

		/// <summary>
		/// Forgets the task without reporting new exceptions or waiting for 
		/// its completion and does not handle exceptions.
		/// </summary>
		/// <param name="task">Task.</param>
		public static void Forget<T>(this Task<T> task) { }

		/// <summary>
		/// Forgets the task without reporting new exceptions or waiting for 
		/// its completion but handles any exceptions with the specified error handler.
		/// Example: 
		/// task.ForgetButHandleError(t =>
		/// {
		///     DebugHelper.WriteLine(t.Exception.Message + Environment.NewLine + 
		///         t.Exception.StackTrace);
		/// });
		/// </summary>
		/// <param name="task">Task.</param>
		/// <param name="errorHandlerTask">Error handler task.</param>
		public static void ForgetButHandleError(
			this Task task, Action<Task> errorHandlerTask)
		{
			// The handler runs only if the task faults. Success and cancellation are ignored. The
			// returned continuation is discarded, so an exception thrown by the handler is not
			// observed.
			task.ContinueWith(
				errorHandlerTask, TaskContinuationOptions.OnlyOnFaulted);
		}

		/// <summary>
		/// Forgets the task without reporting new exceptions or waiting for 
		/// its completion but handles any exceptions with the specified error handler.
		/// Example: 
		/// task.ForgetButHandleError(t =>
		/// {
		///     DebugHelper.WriteLine(t.Exception.Message + Environment.NewLine + 
		///         t.Exception.StackTrace);
		/// });
		/// </summary>
		/// <param name="task">Task.</param>
		/// <param name="errorHandlerTask">Error handler task.</param>
		/// <typeparam name="T">Type parameter of the task</typeparam>
		public static void ForgetButHandleError<T>(
			this Task<T> task, Action<Task<T>> errorHandlerTask)
		{
			// Same as the non-generic overload; the handler gets the typed task.
			task.ContinueWith(
				errorHandlerTask, TaskContinuationOptions.OnlyOnFaulted);
		}
	}
}
