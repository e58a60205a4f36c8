/*
 * A process-wide gate lets callers wait until the worker engine starts. The gate is a
 * TaskCompletionSource: starting completes it and releases its waiters, and stopping swaps in a
 * fresh, uncompleted one so later callers wait again. One lock guards every read and swap of the
 * gate.
 */
using Microsoft.Extensions.Logging;
using OBROVIK.Worker.Manager.Abstract;

namespace OBROVIK.Worker.Manager
{
    /// <summary>
    /// The worker engine of the process. Operations accepted by worker services before the engine
    /// is started (while the services are still being activated) wait in
    /// <see cref="WaitUntilRunning"/> until it runs.
    /// </summary>
    public sealed class ServiceRequestWorkerManager : IWorkerManager
    {
        private static readonly Lazy<ServiceRequestWorkerManager> instance =
            new Lazy<ServiceRequestWorkerManager>(() => new ServiceRequestWorkerManager());

        private readonly object sync = new object();
        private TaskCompletionSource<bool> running = NewGate();
        private ILogger<IWorkerManager> logger;

        private ServiceRequestWorkerManager()
        {
        }

        /// <summary>The engine of this process.</summary>
        public static ServiceRequestWorkerManager Instance => instance.Value;

        /// <inheritdoc />
        public bool IsRunning
        {
            get { lock (sync) { return running.Task.IsCompleted; } }
        }

        /// <inheritdoc />
        public void StartWorkerEngine(ILogger<IWorkerManager> logger)
        {
            lock (sync)
            {
                this.logger = logger;
                // TrySetResult is false when the engine already runs, so a repeated start only
                // replaces the logger and logs nothing.
                if (running.TrySetResult(true))
                    logger?.LogInformation("StartWorkerEngine(): worker engine started.");
            }
        }

        /// <inheritdoc />
        public void StopWorkerEngine()
        {
            lock (sync)
            {
                if (!running.Task.IsCompleted)
                    return;
                // Waiters that already took the old, completed gate are not held back; only later
                // callers wait for the next start.
                running = NewGate();
                logger?.LogInformation("StopWorkerEngine(): worker engine stopped.");
            }
        }

        /// <inheritdoc />
        public Task WaitUntilRunning(CancellationToken cancellationToken)
        {
            Task gate;
            lock (sync)
            {
                gate = running.Task;
            }
            // The wait happens outside the lock, and cancelling it ends only this caller's wait,
            // not the gate.
            return gate.WaitAsync(cancellationToken);
        }

        private static TaskCompletionSource<bool> NewGate()
        {
            // Without this option, waiter continuations could run inline inside StartWorkerEngine
            // while the lock is held.
            return new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
        }
    }
}
