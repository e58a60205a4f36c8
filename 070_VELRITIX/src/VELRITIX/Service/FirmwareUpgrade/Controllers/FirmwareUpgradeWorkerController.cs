/*
 * Exposes the firmware-upgrade worker endpoints on this service's route. All behavior comes from
 * FwUpgradeController, built with the injected IFwUpgradeService.
 */
using Microsoft.Extensions.Logging;
using VELRITIX.Worker.FirmwareUpgrade.Controllers;
using VELRITIX.Worker.FirmwareUpgrade.Services.Abstract;
using OBROVIK.Utility.DomainModel.AspNetCore.Mvc;
using OBROVIK.Worker.Base.RequestProcessing.Abstract;

namespace VELRITIX.Service.FirmwareUpgrade.Controllers
{
    [ApplicationRoute(typeof(FirmwareUpgradeServiceDescriptor))]
    [UnhandledExceptionFilter(typeof(FirmwareUpgradeWorkerController))]
    public class FirmwareUpgradeWorkerController : FwUpgradeController<FirmwareUpgradeWorkerController>
    {
        #region Constructors
        /// <summary>
        /// The base constructor takes the request container before the worker service, the reverse
        /// of this constructor's parameter order.
        /// </summary>
        public FirmwareUpgradeWorkerController(IFwUpgradeService workerService, IRequestContainer requestContainer, ILogger<FirmwareUpgradeWorkerController> logger)
            : base(requestContainer, workerService, logger)
        {
        }
        #endregion
    }
}
