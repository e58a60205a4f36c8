using Microsoft.AspNetCore.Authorization;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.DomainModel.AspNetCore.Mvc;
using OBROVIK.Worker.Base.RequestProcessing.Abstract;
using VELRITIX.Worker.DocumentBox.Controllers;
using VELRITIX.Worker.DocumentBox.Services;

namespace VELRITIX.Service.DocumentBox.Controllers
{
    /// <summary>
    /// Hosts the document box worker under this service's route, so the operations the
    /// descriptor lists are posted to documentbox-service/worker/operations.
    /// </summary>
    [Authorize]
    [ApplicationRoute(typeof(DocumentBoxServiceDescriptor))]
    public class DocumentBoxController : DocumentBoxWorkerController<DocumentBoxController>
    {
        public DocumentBoxController(IRequestContainer requestContainer, IDocumentBoxWorkerService workerService, ILogger<DocumentBoxController> logger)
            : base(requestContainer, workerService, logger)
        {
        }
    }
}
