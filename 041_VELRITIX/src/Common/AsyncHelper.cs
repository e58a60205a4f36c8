/*
 * Runs an async delegate on the default thread-pool scheduler and blocks the caller until it
 * finishes. DeviceHelper uses it to send IPP data synchronously.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Common
{
	internal static class AsyncHelper
	{
		private static readonly TaskFactory TaskFactory = new TaskFactory(CancellationToken.None, TaskCreationOptions.None, TaskContinuationOptions.None, TaskScheduler.Default);

		public static TResult RunSync<TResult>(Func<Task<TResult>> asyncTask)
		{
			// Unwrap turns the Task<Task<T>> returned by StartNew into the inner task. GetResult
			// therefore waits for the async work and rethrows its exception directly.
			return TaskFactory.StartNew(asyncTask).Unwrap().GetAwaiter()
				.GetResult();
		}

		public static void RunSync(Func<Task> asyncTask)
		{
			TaskFactory.StartNew(asyncTask).Unwrap().GetAwaiter()
				.GetResult();
		}
	}
}
