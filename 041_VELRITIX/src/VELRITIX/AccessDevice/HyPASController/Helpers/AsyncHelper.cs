/*
 * Runs async delegates to completion synchronously for callers that cannot await.
 */
using System.Runtime.CompilerServices;

namespace VELRITIX.AccessDevice.HyPASController.Helpers;

internal static class AsyncHelper
{
    private static readonly TaskFactory _taskFactory = new(CancellationToken.None,
        TaskCreationOptions.None, 
        TaskContinuationOptions.None,
        TaskScheduler.Default);

    public static TResult RunSync<TResult>(Func<Task<TResult>> func)
    {
        // Running func on the thread pool keeps its continuations off the blocked caller's
        // context, and GetResult rethrows the inner task's exception unwrapped.
        return _taskFactory.StartNew(func).Unwrap().GetAwaiter().GetResult();
    }

    public static void RunSync(Func<Task> func)
    {
        _taskFactory.StartNew(func).Unwrap().GetAwaiter().GetResult();
    }
}
