/*
 * Runs a requested operation, reporting progress through the supplied action and returning the
 * operation's result.
 */
namespace VELRITIX.Worker.DocumentBox.Services;

using System;
using OBROVIK.Worker.Base.Models;

public interface IDocumentBoxWorkerService
{
    OperationExecutionResult ExecuteRequestedOperation(
        OperationDetails operationDetails,
        Action<OperationProgressState> updateProgress);
}
