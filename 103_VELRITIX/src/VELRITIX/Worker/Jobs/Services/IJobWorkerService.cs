/*
 * Contract through which the job worker controller runs an operation, passing a callback that
 * receives progress states.
 */
using System;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Worker.Base.Controllers;
using OBROVIK.Worker.Base.Models;

namespace VELRITIX.Worker.Jobs.Services
{
    public interface IJobWorkerService
    {
        OperationExecutionResult ExecuteRequestedOperation(OperationDetails operationDetails, Action<OperationProgressState> updateProgress);
    }
}
