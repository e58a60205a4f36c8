using OBROVIK.Worker.Base.Models;

namespace OBROVIK.Worker.Base.ReportsDispatcher.Abstract
{
    /// <summary>
    /// Sends the progress and the result of operations back to the task manager.
    /// </summary>
    public interface IReportsDispatcher
    {
        /// <summary>Reports the progress of a running operation.</summary>
        Task ReportProgress(OperationDetails operation, OperationProgressDetails progress);

        /// <summary>Reports the result of a finished operation.</summary>
        Task ReportResult(OperationDetails operation, OperationExecutionResult result);
    }
}
