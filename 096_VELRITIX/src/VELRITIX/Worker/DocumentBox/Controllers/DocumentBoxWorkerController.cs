/*
 * Hands each requested worker operation to the injected document box service and adapts its
 * progress reports. The service reports a bare progress state, which is wrapped into progress
 * details and passed to that operation's callback.
 */
namespace VELRITIX.Worker.DocumentBox.Controllers;

using Microsoft.Extensions.Logging;
using OBROVIK.Worker.Base.Controllers;
using OBROVIK.Worker.Base.Models;
using OBROVIK.Worker.Base.RequestProcessing.Abstract;
using Services;

/// <summary>
/// The self-referencing constraint makes each concrete controller supply its own type as T, which
/// also types the logger.
/// </summary>
public abstract class DocumentBoxWorkerController<T> : WorkerDependendController<T>
    where T : DocumentBoxWorkerController<T>
{
    private readonly IDocumentBoxWorkerService documentBoxWorkerService;

    protected DocumentBoxWorkerController(
        IRequestContainer requestContainer,
        IDocumentBoxWorkerService documentBoxWorkerService,
        ILogger<T> logger)
        : base(requestContainer, logger)
    {
        this.documentBoxWorkerService = documentBoxWorkerService;
    }

    protected override OperationExecutionResult ExecuteRequestedOperation(
        OperationDetails operationDetails,
        OperationProgressUpdateCallback operationProgressUpdateCallback)
    {
        // The lambda captures this operation's callback, so every progress report reaches the
        // caller that started it.
        return this.documentBoxWorkerService.ExecuteRequestedOperation(
            operationDetails,
            (progressState) => this.UpdateProgress(progressState, operationProgressUpdateCallback));
    }

    private void UpdateProgress(
        OperationProgressState progressState,
        OperationProgressUpdateCallback progressCallback)
    {
        // Only Progress is set on the details sent to the callback.
        progressCallback(
            new OperationProgressDetails
            {
                Progress = progressState,
            });
    }
}
