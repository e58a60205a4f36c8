/*
 * Blocks the calling thread on asynchronous delegates, starting them on the default thread-pool
 * scheduler rather than the caller's context.
 */
namespace VELRITIX.AccessDevice.TcpSendDataController;

internal static class AsyncHelper
{
    private static readonly TaskFactory _taskFactory = new
    TaskFactory(CancellationToken.None,
                TaskCreationOptions.None,
                TaskContinuationOptions.None,
                TaskScheduler.Default);
    /// <summary>
    /// GetResult rethrows the task's first exception directly, not wrapped in AggregateException.
    /// </summary>
    public static TResult RunSync<TResult>(Func<Task<TResult>> func)
        => _taskFactory
            .StartNew(func)
            .Unwrap()
            .GetAwaiter()
            .GetResult();
    public static void RunSync(Func<Task> func)
        => _taskFactory
            .StartNew(func)
            .Unwrap()
            .GetAwaiter()
            .GetResult();
}
