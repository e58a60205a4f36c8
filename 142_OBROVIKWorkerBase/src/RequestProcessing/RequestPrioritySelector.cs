using OBROVIK.Worker.Base.Model.Worker;
using OBROVIK.Worker.Base.RequestProcessing.Abstract;

namespace OBROVIK.Worker.Base.RequestProcessing
{
    /// <summary>
    /// Runs the request with the highest priority first; among equal priorities the oldest one.
    /// </summary>
    public class RequestPrioritySelector : IRequestPrioritySelector
    {
        /// <inheritdoc />
        public WorkerRequest Select(IReadOnlyList<WorkerRequest> pending)
        {
            WorkerRequest selected = null;
            foreach (var request in pending)
            {
                if (selected == null
                    || request.Priority > selected.Priority
                    || (request.Priority == selected.Priority && request.ReceivedAt < selected.ReceivedAt))
                {
                    selected = request;
                }
            }
            return selected;
        }
    }
}
