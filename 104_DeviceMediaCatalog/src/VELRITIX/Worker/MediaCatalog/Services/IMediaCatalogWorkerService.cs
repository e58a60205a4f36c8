/*
 * Contract for running one requested operation while reporting progress states through a callback.
 */
using System;
using OBROVIK.Utility.Common;
using OBROVIK.Worker.Base.Models;

namespace VELRITIX.Worker.MediaCatalog.Services
{
    public interface IMediaCatalogWorkerService
    {
        OperationExecutionResult ExecuteRequestedOperation(OperationDetails operationDetails, Action<OperationProgressState> updateProgress);
    }
}
