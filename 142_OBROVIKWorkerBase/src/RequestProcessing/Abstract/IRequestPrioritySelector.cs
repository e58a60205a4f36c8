using OBROVIK.Worker.Base.Model.Worker;

namespace OBROVIK.Worker.Base.RequestProcessing.Abstract
{
    /// <summary>
    /// Chooses which waiting request runs next.
    /// </summary>
    public interface IRequestPrioritySelector
    {
        /// <summary>Returns the request to run next out of the (non-empty) waiting ones.</summary>
        WorkerRequest Select(IReadOnlyList<WorkerRequest> pending);
    }
}
