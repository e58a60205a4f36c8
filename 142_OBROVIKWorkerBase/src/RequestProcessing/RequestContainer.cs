using OBROVIK.Worker.Base.Model.Worker;
using OBROVIK.Worker.Base.RequestProcessing.Abstract;

namespace OBROVIK.Worker.Base.RequestProcessing
{
    /// <summary>
    /// Keeps the accepted requests and runs at most <see cref="MaxParallelRequests"/> of them at a
    /// time, choosing the next one with the priority selector.
    /// </summary>
    public class RequestContainer : IRequestContainer
    {
        private readonly IRequestPrioritySelector prioritySelector;
        private readonly List<WorkerRequest> pending = new List<WorkerRequest>();
        private readonly object sync = new object();
        private int running;

        /// <summary>
        /// Creates a container running up to one request per processor at a time.
        /// </summary>
        public RequestContainer(IRequestPrioritySelector prioritySelector)
            : this(prioritySelector, Environment.ProcessorCount)
        {
        }

        /// <summary>
        /// Creates a container running up to <paramref name="maxParallelRequests"/> requests at a time.
        /// </summary>
        public RequestContainer(IRequestPrioritySelector prioritySelector, int maxParallelRequests)
        {
            this.prioritySelector = prioritySelector ?? throw new ArgumentNullException(nameof(prioritySelector));
            MaxParallelRequests = Math.Max(1, maxParallelRequests);
        }

        /// <summary>How many requests may run at the same time.</summary>
        public int MaxParallelRequests { get; }

        /// <inheritdoc />
        public int PendingCount
        {
            get { lock (sync) { return pending.Count; } }
        }

        /// <inheritdoc />
        public int RunningCount
        {
            get { lock (sync) { return running; } }
        }

        /// <inheritdoc />
        public void Add(WorkerRequest request)
        {
            if (request == null)
                throw new ArgumentNullException(nameof(request));

            lock (sync)
            {
                pending.Add(request);
            }
            StartNext();
        }

        private void StartNext()
        {
            WorkerRequest next;
            lock (sync)
            {
                if (running >= MaxParallelRequests || pending.Count == 0)
                    return;
                next = prioritySelector.Select(pending) ?? pending[0];
                pending.Remove(next);
                running++;
            }

            Task.Run(async () =>
            {
                try
                {
                    if (next.Execute != null)
                        await next.Execute().ConfigureAwait(false);
                }
                finally
                {
                    lock (sync)
                    {
                        running--;
                    }
                    StartNext();
                }
            });
        }
    }
}
