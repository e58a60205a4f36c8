/*
 * Exposes the device list worker as an authorized web controller. Every action and its processing
 * come from the generic DeviceListWorkerController base; this class only fixes the route
 * descriptor, the authorization requirement and the logger category.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.AuditLogCore.Factory.Abstract;
using OBROVIK.Utility.DomainModel.AspNetCore.Mvc;
using OBROVIK.Worker.Base.RequestProcessing.Abstract;
using VELRITIX.Worker.DeviceList.Controllers;
using VELRITIX.Worker.DeviceList.Services;

namespace VELRITIX.Service.DeviceList.Controllers
{
    /// <summary>
    /// The device list service: hosts the device list worker, which deletes and includes devices.
    /// </summary>
    [Authorize]
    [ApplicationRoute(typeof(DeviceListServiceDescriptor))]
    public class DeviceListController : DeviceListWorkerController<DeviceListController>
    {
        /// <summary>
        /// Hands every dependency to the base class unchanged, because the base class supplies all
        /// the behavior.
        /// </summary>
        public DeviceListController(IRequestContainer requestContainer, IDeviceListWorkerService service,
            ILogger<DeviceListController> logger, IAuditLogManager auditLogManager)
            : base(requestContainer, service, logger, auditLogManager)
        {
        }
    }
}
