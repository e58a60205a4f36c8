/*
 * Exposes the worker's discovery controller as a service endpoint. This subclass declares no
 * actions of its own, so every action is inherited; it adds only the service route and an
 * authorization requirement.
 */
using VELRITIX.Worker.Discovery.Controllers;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Constants;
using OBROVIK.Worker.Base.Common.Model;
using OBROVIK.Worker.Base.RequestProcessing.Abstract;

namespace VELRITIX.Service.Discovery.Controllers
{
    /// <summary>
    /// Device Discovery Service Controller - extends Worker to expose as Service
    /// </summary>
    [Route("device-discovery-service")]
    [Authorize]
    public class DiscoveryServiceController : DiscoveryWorkerController<DiscoveryServiceController>
    {
        /// <summary>
        /// Both dependencies go to the worker base unchanged, and the logger is typed to match the
        /// base's generic argument.
        /// </summary>
        public DiscoveryServiceController(IRequestContainer requestContainer, ILogger<DiscoveryServiceController> logger)
            : base(requestContainer, logger)
        {
        }
    }
}
