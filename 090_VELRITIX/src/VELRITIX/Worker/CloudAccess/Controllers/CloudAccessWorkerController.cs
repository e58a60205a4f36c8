/*
 * Base for cloud access worker controllers that delegates a requested operation to the injected
 * cloud access worker service. The generic parameter is constrained to the deriving controller
 * type, which also types the logger passed to WorkerDependendController. Progress flows back
 * through an adapter that wraps each bare progress state from the service in an
 * OperationProgressDetails for the base class callback.
 */
using Microsoft.Extensions.Logging;
using OBROVIK.Worker.Base.Controllers;
using OBROVIK.Worker.Base.Models;
using OBROVIK.Worker.Base.RequestProcessing.Abstract;
using VELRITIX.Worker.CloudAccess.Services;

namespace VELRITIX.Worker.CloudAccess.Controllers
{
    public abstract class CloudAccessWorkerController<T> : WorkerDependendController<T> where T : CloudAccessWorkerController<T>
    {
        private readonly ICloudAccessWorkerService _CloudAccessWorkerService;

        protected CloudAccessWorkerController(IRequestContainer requestContainer, ICloudAccessWorkerService addressBookWorkerService, ILogger<T> logger) : base(requestContainer, logger)
        {
            _CloudAccessWorkerService = addressBookWorkerService;
        }

        /// <summary>
        /// Each state reported by the service becomes a new OperationProgressDetails carrying only
        /// Progress, and the service's result is returned unchanged.
        /// </summary>
        protected override OperationExecutionResult ExecuteRequestedOperation(OperationDetails operationDetails, OperationProgressUpdateCallback operationProgressUpdateCallback)
        {
            return _CloudAccessWorkerService.ExecuteRequestedOperation(operationDetails,
                                                                           (operationProgressState) =>
                                                                           {
                                                                               operationProgressUpdateCallback.Invoke(new OperationProgressDetails
                                                                               {
                                                                                   Progress = operationProgressState
                                                                               });
                                                                           });
        }
    }
}
