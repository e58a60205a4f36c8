/*
 * Contract that runs a requested operation and reports its progress states through a callback.
 */
using OBROVIK.Worker.Base.Models;

namespace VELRITIX.Worker.CloudAccess.Services
{
    public interface ICloudAccessWorkerService
    {
        OperationExecutionResult ExecuteRequestedOperation(OperationDetails operationDetails, Action<OperationProgressState> updateProgress);
    }
}
