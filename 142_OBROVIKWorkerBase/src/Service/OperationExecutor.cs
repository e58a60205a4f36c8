using Microsoft.Extensions.Logging;
using OBROVIK.Worker.Base.Models;
using OBROVIK.Worker.Base.ReportsDispatcher.Abstract;

namespace OBROVIK.Worker.Base.Service
{
    /// <summary>
    /// Runs one operation: passes its progress on to the reports dispatcher as it comes, turns an
    /// exception or a missing result into an unknown error and reports the result at the end.
    /// </summary>
    public class OperationExecutor
    {
        private readonly IReportsDispatcher reportsDispatcher;
        private readonly ILogger logger;

        /// <summary>
        /// Creates an executor reporting through <paramref name="reportsDispatcher"/>.
        /// </summary>
        public OperationExecutor(IReportsDispatcher reportsDispatcher, ILogger logger)
        {
            this.reportsDispatcher = reportsDispatcher;
            this.logger = logger;
        }

        /// <summary>
        /// Executes <paramref name="operation"/> with <paramref name="execute"/> and reports the result.
        /// </summary>
        public async Task<OperationExecutionResult> Execute(OperationDetails operation,
            Func<OperationDetails, OperationProgressUpdateAsyncCallback, Task<OperationExecutionResult>> execute)
        {
            OperationExecutionResult result;
            try
            {
                result = await execute(operation, progress => ReportProgress(operation, progress)).ConfigureAwait(false)
                    ?? TaskResultHelper.GetUnknownError();
            }
            catch (Exception ex)
            {
                logger?.LogError(ex, "Operation {0} of task {1} ({2}) failed with an exception.",
                    operation.OperationId, operation.TaskId, operation.OperationType);
                result = TaskResultHelper.GetUnknownError();
            }

            try
            {
                await reportsDispatcher.ReportResult(operation, result).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                logger?.LogError(ex, "Reporting the result of operation {0} of task {1} failed.",
                    operation.OperationId, operation.TaskId);
            }
            return result;
        }

        private async Task ReportProgress(OperationDetails operation, OperationProgressDetails progress)
        {
            if (progress == null)
                return;
            try
            {
                await reportsDispatcher.ReportProgress(operation, progress).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                // A lost progress report must not stop the operation.
                logger?.LogWarning(ex, "Reporting progress {0} of operation {1} of task {2} failed.",
                    progress.Progress, operation.OperationId, operation.TaskId);
            }
        }
    }
}
