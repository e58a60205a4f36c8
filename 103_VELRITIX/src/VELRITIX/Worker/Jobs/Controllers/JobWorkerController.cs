/*
 * Connects a worker-base controller to a job worker service: the requested operation is handed to
 * the service, and each progress state the service reports is wrapped as OperationProgressDetails
 * and passed to the framework's callback.
 */
using OBROVIK.Worker.Base.Controllers;
using OBROVIK.Worker.Base.Models;
using VELRITIX.Worker.Jobs.Services;
using Microsoft.Extensions.Logging;
using OBROVIK.Worker.Base.RequestProcessing.Abstract;

namespace VELRITIX.Worker.Jobs.Controllers
{
    public class JobWorkerController<T> : WorkerDependendController<T> where T : JobWorkerController<T>
    {
        private readonly IJobWorkerService jobWorkerService;

        protected JobWorkerController(IRequestContainer requestContainer, IJobWorkerService jobWorkerService, ILogger<T> logger) : base(requestContainer, logger)
        {
            this.jobWorkerService = jobWorkerService;
        }

        /// <summary>
        /// The lambda captures this call's framework callback, so progress the service raises
        /// during the call goes to that callback.
        /// </summary>
        protected override OperationExecutionResult ExecuteRequestedOperation(OperationDetails operationDetails, OperationProgressUpdateCallback operationProgressUpdateCallback) =>
            this.jobWorkerService.ExecuteRequestedOperation(operationDetails, progressState => this.InvokeProgressCallback(progressState, operationProgressUpdateCallback));

        private void InvokeProgressCallback(OperationProgressState progressState, OperationProgressUpdateCallback operationProgressUpdateCallback)
        {
            operationProgressUpdateCallback(new OperationProgressDetails { Progress = progressState });
        }
    }
}
