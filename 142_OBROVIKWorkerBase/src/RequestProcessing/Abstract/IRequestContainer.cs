using OBROVIK.Worker.Base.Model.Worker;

namespace OBROVIK.Worker.Base.RequestProcessing.Abstract
{
    /// <summary>
    /// Holds the operations a worker accepted and runs them, a limited number at a time, in the
    /// order its priority selector chooses.
    /// </summary>
    public interface IRequestContainer
    {
        /// <summary>Number of requests waiting to run.</summary>
        int PendingCount { get; }

        /// <summary>Number of requests running now.</summary>
        int RunningCount { get; }

        /// <summary>Accepts a request; it runs as soon as a slot is free.</summary>
        void Add(WorkerRequest request);
    }
}
