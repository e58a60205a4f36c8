/*
 * Runs async delegates to completion from synchronous callers by starting them on the default
 * thread-pool scheduler and blocking on the result.
 */
using System;
using System.Threading.Tasks;

namespace SnmpSupport
{
    internal static class AsyncRunner
    {
        private static readonly TaskFactory _myTaskFactory = new TaskFactory(System.Threading.CancellationToken.None, TaskCreationOptions.None, TaskContinuationOptions.None, TaskScheduler.Default);

        public static TResult RunSync<TResult>(Func<Task<TResult>> function)
        {
            // StartNew runs the delegate on the thread pool, so its awaits do not resume on the
            // caller's synchronization context while the caller blocks; Unwrap yields the inner
            // task, and GetResult rethrows its exception directly rather than wrapped in an
            // AggregateException.
            return _myTaskFactory.StartNew(function).Unwrap().GetAwaiter().GetResult();
        }

        public static void RunSync(Func<Task> function)
        {
            _myTaskFactory.StartNew(function).Unwrap().GetAwaiter().GetResult();
        }
    }
}
