using Microsoft.Extensions.Logging;

namespace OBROVIK.Worker.Manager.Abstract
{
    /// <summary>
    /// Starts and stops the engine executing the operations the worker services of this process accept.
    /// </summary>
    public interface IWorkerManager
    {
        /// <summary>Whether the engine runs.</summary>
        bool IsRunning { get; }

        /// <summary>Starts the engine; operations accepted before wait until then.</summary>
        void StartWorkerEngine(ILogger<IWorkerManager> logger);

        /// <summary>Stops the engine; running operations finish, waiting ones stay queued.</summary>
        void StopWorkerEngine();

        /// <summary>Waits until the engine runs.</summary>
        Task WaitUntilRunning(CancellationToken cancellationToken);
    }
}
