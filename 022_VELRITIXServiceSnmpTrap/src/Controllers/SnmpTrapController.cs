/*
 * Exposes the trap listener over HTTP to authenticated users with the User role: status reads the
 * running flag, and start and stop forward to the shared service. Start and stop are GET routes
 * that return the service's boolean inside a 200 response, so a failure shows up as false in the
 * body rather than as an error status.
 */
using System;
using VELRITIX.Utility.DomainModel.SnmpTrap;
using VELRITIX.Service.SnmpTrap.Service.Abstract;
using OBROVIK.Utility.Common.Authentication;
using OBROVIK.Utility.Common.Filters;
using OBROVIK.Utility.DomainModel.AspNetCore.Mvc;
using OBROVIK.Utility.DomainModel.Event;
using OBROVIK.Utility.DomainModel.Users.Enums;
using OBROVIK.Utility.EventBase.Controllers;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;

namespace VELRITIX.Service.SnmpTrap.Controllers
{
    [Authorize]
    [ApplicationRoute(typeof(SnmpTrapServiceDescriptor))]
    [UnhandledExceptionFilter(typeof(SnmpTrapController))]
    [RoleAuthorization(UserRoles.User)]
    public class SnmpTrapController : EventDependendController<SnmpTrapController>
    {
        private readonly ISnmpTrapService service;

        public SnmpTrapController(ILogger<SnmpTrapController> logger, ISnmpTrapService service) : base(logger)
        {
            if (logger == null)
            {
                throw new ArgumentNullException(nameof(logger));
            }

            // Only the service is kept; the logger is checked here and handed to the base class.
            this.service = service ?? throw new ArgumentNullException(nameof(service));
        }

        [HttpGet]
        [Route("status")]
        [Versions("v1.4")]
        [Produces(typeof(TrapStatus))]
        public IActionResult GetStatus()
        {
            return new OkObjectResult(service.GetStatus());
        }

        [HttpGet]
        [Route("start")]
        [Versions("v1.4")]
        [Produces(typeof(IActionResult))]
        public IActionResult StartServer()
        {
            // True also when the listener was already running; false means the engine failed to
            // start and the service logged the error.
            var result = service.StartServer();
            return Ok(result);
        }

        [HttpGet]
        [Route("stop")]
        [Versions("v1.4")]
        [Produces(typeof(IActionResult))]
        public IActionResult StopServer()
        {
            var result = service.StopServer();
            return Ok(result);
        }

        #region Event handler

        protected override void HandleNotifyEventRequest(ApplicationEvent applicationEvent)
        {
        }

        #endregion
    }
}
