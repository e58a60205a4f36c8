using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Hosting;
using OBROVIK.Main.ProcessController;
using OBROVIK.Utility.Communication.Routes;
using OBROVIK.Utility.DomainModel.Event;

namespace OBROVIK.Main.Bootstrapper.Controllers
{
    /// <summary>
    /// The service registry of the process: where each service is reached. Answers the
    /// registry client's routes.
    /// </summary>
    [ApiExplorerSettings(IgnoreApi = true)]
    [Route(ServiceRegistryRoutes.MainRoute)]
    public class ServiceRegistryController : Controller
    {
        [HttpGet("services/{serviceName}")]
        public IActionResult GetService(string serviceName)
        {
            var definition = Bootstrapper.Registry.GetService(serviceName);
            return definition == null ? NotFound() : Ok(definition);
        }

        [HttpGet("services")]
        public IActionResult GetServicesAcceptingEvent([FromQuery] ApplicationEventType acceptedEvent)
        {
            return Ok(Bootstrapper.Registry.GetServicesAcceptingEvent(acceptedEvent));
        }

        /// <summary>
        /// Stops the process and asks for it to be started again.
        /// </summary>
        [Authorize]
        [HttpPost("restart")]
        public IActionResult Restart([FromServices] IHostRestarter restarter, [FromServices] IHostApplicationLifetime lifetime)
        {
            restarter.Restart();
            lifetime.StopApplication();
            return Ok();
        }

        /// <summary>
        /// Stops the process.
        /// </summary>
        [Authorize]
        [HttpPost("shutdown")]
        public IActionResult Shutdown([FromServices] IHostApplicationLifetime lifetime)
        {
            lifetime.StopApplication();
            return Ok();
        }
    }
}
