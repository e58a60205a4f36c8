/*
 * Worker controller that hands each requested operation to the injected media catalog service and
 * turns the service's plain progress states into progress callbacks.
 */
using System;
using VELRITIX.Worker.MediaCatalog.Services;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Extensions;
using OBROVIK.Worker.Base.Controllers;
using OBROVIK.Worker.Base.Models;
using OBROVIK.Worker.Base.RequestProcessing.Abstract;

namespace VELRITIX.Worker.MediaCatalog.Controllers
{
    /// <summary>
    /// The self-referencing constraint lets each derived controller supply its own type for the
    /// ILogger it passes to the base.
    /// </summary>
    public class MediaCatalogWorkerController<T> : WorkerDependendController<T> where T: MediaCatalogWorkerController<T>
        
    {

        #region Dependencies
        private readonly IMediaCatalogWorkerService mediaCatalogWorkerService;
        #endregion

        #region Constructor

        protected MediaCatalogWorkerController(IRequestContainer requestContainer, IMediaCatalogWorkerService mediaCatalogWorkerService, ILogger<T> logger): base(requestContainer, logger)
        {
            this.mediaCatalogWorkerService = mediaCatalogWorkerService;
        }

        #endregion

        #region Protected functions
        /// <inheritdoc />
        protected override OperationExecutionResult ExecuteRequestedOperation(OperationDetails operationDetails, OperationProgressUpdateCallback operationProgressUpdateCallback)
        {
            // Each state from the service is wrapped in a new OperationProgressDetails with only
            // Progress set before it reaches the worker callback.
            return mediaCatalogWorkerService.ExecuteRequestedOperation(operationDetails, (q) =>
            {
                operationProgressUpdateCallback.Invoke(new OperationProgressDetails{ Progress = q });
            });
        }
        #endregion



    }
}
