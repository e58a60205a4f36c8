using OBROVIK.Worker.Base.Models;

namespace OBROVIK.Worker.Base.Model.Worker
{
    /// <summary>
    /// An operation accepted by a worker and waiting in the request container.
    /// </summary>
    public class WorkerRequest
    {
        /// <summary>The operation to execute.</summary>
        public OperationDetails Operation { get; set; }

        /// <summary>Higher values are executed first.</summary>
        public int Priority { get; set; }

        /// <summary>When the worker accepted the request.</summary>
        public DateTime ReceivedAt { get; set; } = DateTime.UtcNow;

        /// <summary>Executes the operation and reports its result.</summary>
        public Func<Task> Execute { get; set; }
    }
}
