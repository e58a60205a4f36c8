using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using NetGW.Utility.Communication.Routes;
using OBROVIK.Worker.Base.RequestProcessing.Abstract;

namespace NetGW.Worker.Discovery.Controllers
{
    /// <summary>
    /// The gateway's device discovery service: the discovery worker served under its route, as
    /// the server's discovery service serves its own worker.
    /// </summary>
    [Route(DiscoveryServiceRoutes.MainRout)]
    [Authorize]
    public class DiscoveryServiceController : DiscoveryWorkerController<DiscoveryServiceController>
    {
        public DiscoveryServiceController(IRequestContainer requestContainer, ILogger<DiscoveryServiceController> logger)
            : base(requestContainer, logger)
        {
        }
    }
}
