/*
 * Sends operation progress and final results to the task manager by HTTP POST. Each report first
 * looks up the task manager's endpoint in the service registry, then posts an update object keyed
 * by the operation id. Progress is reduced to Complete or InProgress. Results are mapped from the
 * worker's execution status to the task manager's status and carry the operation output serialized
 * as JSON.
 */
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.DomainModel.TaskUi;
using Newtonsoft.Json;
using OBROVIK.Utility.Ioc;
using OBROVIK.Worker.Base.Helpers;
using OBROVIK.Worker.Base.Models;
using OBROVIK.Worker.Base.ReportsDispatcher.Abstract;

namespace OBROVIK.Worker.Base.ReportsDispatcher
{
    /// <summary>
    /// Posts progress and results to the task manager found through the service registry.
    /// </summary>
    public class TaskManagerReportsDispatcher : IReportsDispatcher
    {
        /// <summary>Route of the progress of an operation, below the task manager endpoint.</summary>
        public const string OperationProgressRoute = "operations/progress";

        /// <summary>Route of the result of a finished operation, below the task manager endpoint.</summary>
        public const string OperationResultRoute = "operations/finished";

        /// <summary>
        /// Lazy, so the registry client is resolved only when the first report builds a URL, not
        /// when the dispatcher is constructed.
        /// </summary>
        private readonly Lazy<IRegistryClient> registryClient;

        /// <summary>
        /// Creates a dispatcher using the registry client of the IoC container.
        /// </summary>
        public TaskManagerReportsDispatcher()
            : this(IoC.Instance().GetLazy<IRegistryClient>())
        {
        }

        /// <summary>
        /// Creates a dispatcher using the given registry client.
        /// </summary>
        public TaskManagerReportsDispatcher(Lazy<IRegistryClient> registryClient)
        {
            this.registryClient = registryClient;
        }

        /// <inheritdoc />
        public async Task ReportProgress(OperationDetails operation, OperationProgressDetails progress)
        {
            var url = await BuildUrl(OperationProgressRoute, operation).ConfigureAwait(false);
            // A progress value that OperationProgressHelper.IsFinal accepts becomes Complete;
            // anything else becomes InProgress. The response is disposed without checking its
            // status, so an HTTP error status here does not throw, unlike ReportResult.
            using var response = await PostHelper.PostRequest(url, new OperationProgressUpdate
            {
                OperationId = operation.OperationId,
                Progress = OperationProgressHelper.IsFinal(progress.Progress) ? OperationProgress.Complete : OperationProgress.InProgress
            }).ConfigureAwait(false);
        }

        /// <inheritdoc />
        public async Task ReportResult(OperationDetails operation, OperationExecutionResult result)
        {
            var url = await BuildUrl(OperationResultRoute, operation).ConfigureAwait(false);
            // A null result is reported as Failed with a null Result. Otherwise the output object,
            // when present, is sent as a JSON string inside the update.
            using var response = await PostHelper.PostRequest(url, new OperationStatusUpdate
            {
                OperationId = operation.OperationId,
                Status = ToOperationStatus(result?.Status ?? OperationExecutionStatus.Failed),
                Result = result?.OperationOutputResult == null ? null : JsonConvert.SerializeObject(result.OperationOutputResult)
            }).ConfigureAwait(false);
            // Throws on a non-success status, so the caller learns that the result was not
            // accepted.
            response.EnsureSuccessStatusCode();
        }

        private static OperationStatus ToOperationStatus(OperationExecutionStatus status)
        {
            // Statuses not listed here, including Failed itself, fall to the default and become
            // Failed.
            switch (status)
            {
                case OperationExecutionStatus.Success:
                    return OperationStatus.Succeeded;
                case OperationExecutionStatus.CompletedWithError:
                    return OperationStatus.Warning;
                case OperationExecutionStatus.Skipped:
                    return OperationStatus.Skipped;
                case OperationExecutionStatus.Pending:
                    return OperationStatus.PENDING;
                default:
                    return OperationStatus.Failed;
            }
        }

        private async Task<string> BuildUrl(string route, OperationDetails operation)
        {
            // Asked on every call, so the next report picks up an endpoint change in the registry.
            var taskManager = await registryClient.Value.GetService(ServiceName.TaskManager).ConfigureAwait(false);
            // The placeholders are replaced only when a route holds them. The two routes of this
            // class hold none, so they pass unchanged.
            var path = route
                .Replace("{taskId}", operation.TaskId.ToString())
                .Replace("{operationId}", operation.OperationId.ToString());
            // Trailing slashes are trimmed from the endpoint, so exactly one '/' separates it from
            // the path.
            return $"{taskManager.ServiceEndpoint.ToString().TrimEnd('/')}/{path}";
        }
    }
}
