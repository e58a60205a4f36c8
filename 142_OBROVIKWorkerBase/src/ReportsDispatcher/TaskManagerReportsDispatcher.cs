using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.DomainModel.Service;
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
        /// <summary>Route of the progress of one operation, below the task manager endpoint.</summary>
        public const string OperationProgressRoute = "tasks/{taskId}/operations/{operationId}/progress";

        /// <summary>Route of the result of one operation, below the task manager endpoint.</summary>
        public const string OperationResultRoute = "tasks/{taskId}/operations/{operationId}/result";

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
            await PostHelper.PostRequest(url, new
            {
                progress = progress.Progress,
                percentage = OperationProgressHelper.ToPercentage(progress.Progress)
            }).ConfigureAwait(false);
        }

        /// <inheritdoc />
        public async Task ReportResult(OperationDetails operation, OperationExecutionResult result)
        {
            var url = await BuildUrl(OperationResultRoute, operation).ConfigureAwait(false);
            await PostHelper.PostRequest(url, result).ConfigureAwait(false);
        }

        private async Task<string> BuildUrl(string route, OperationDetails operation)
        {
            var taskManager = await registryClient.Value.GetService(ServiceName.TaskManager).ConfigureAwait(false);
            var path = route
                .Replace("{taskId}", operation.TaskId.ToString())
                .Replace("{operationId}", operation.OperationId.ToString());
            return $"{taskManager.ServiceEndpoint.ToString().TrimEnd('/')}/{path}";
        }
    }
}
