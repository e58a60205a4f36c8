/*
 * Admin-only HTTP controller that reads and registers agent settings through IGatewayService and
 * records registration outcomes in the audit log. The base controller also delivers application
 * events here, and a SingleSignOn event starts gateway maintenance. The service and audit manager
 * are injected once in the constructor and reused by every action.
 */
using VELRITIX.Service.Gateway.Service.Abstract;
using VELRITIX.Utility.DomainModel.Gateway;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.AuditLogCore.Factory.Abstract;
using OBROVIK.Utility.AuditLogCore.Model;
using OBROVIK.Utility.Common.Authentication;
using OBROVIK.Utility.Common.Filters;
using OBROVIK.Utility.DomainModel.AspNetCore.Mvc;
using OBROVIK.Utility.DomainModel.Event;
using OBROVIK.Utility.DomainModel.Users.Enums;
using OBROVIK.Utility.EventBase.Controllers;
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace VELRITIX.Service.Gateway.Controllers
{
    /// <summary>
    ///  HTTP server to handle requests from other components
    /// </summary>
    [Authorize]
    [ApplicationRoute(typeof(GatewayServiceDescriptor))]
    [UnhandledExceptionFilter(typeof(GatewayController))]
    [RoleAuthorization(UserRoles.Admin)]
    public class GatewayController : EventDependendController<GatewayController>
    {

        /// <summary>
        /// Set only in the constructor, which rejects null, so actions can use it without checks.
        /// </summary>
        private IGatewayService _service;
        private IAuditLogManager _auditLogManager;

        /// <summary>
        /// Each null dependency throws ArgumentNullException naming the parameter. The logger is
        /// passed to the base constructor before its null check runs.
        /// </summary>
        public GatewayController(ILogger<GatewayController> logger, IGatewayService service, IAuditLogManager auditLogManager) : base(logger)
        {
            if (logger == null)
            {
                throw new ArgumentNullException(nameof(logger));
            }
            if (service == null)
            {
                throw new ArgumentNullException(nameof(service));
            }
            if (auditLogManager == null)
            {
                throw new ArgumentNullException(nameof(auditLogManager));
            }

            _service = service;
            _auditLogManager = auditLogManager;
        }


        
        /// <summary>
        /// This endpoint is used to retrieve Gateway Settings
        /// </summary>
        [HttpGet]
        [Route("agent")]
        [Versions("v0.9")]
        [Produces(typeof(AgentSettings))]
        public async Task<IActionResult> GetAgent()
        {
            _logger.LogDebug("GatewayController.GetAgent()");
            var agentSettings = await _service.GetAgentSettings();
            // A null from the service means no agent is configured, and it yields 204 No Content
            // instead of an error.
            if (agentSettings == null)
            {
                _logger.LogDebug("GatewayController.GetAgent(): No agent setting found");
                return new NoContentResult();
            }
            return new OkObjectResult(agentSettings);
        }

      

        /// <summary>
        /// This endpoint is used to Register OBROVIK Agent with Gateway Service.
        /// </summary>
        [HttpPost]
        [Route("agent")]
        [Versions("v0.9")]
        [Produces(typeof(int))]
        public async Task<IActionResult> RegisterOBROVIKAgent([FromBody]CreateAgentRequest request)
        {
            // The caller's login is read from the authenticated principal and is recorded as the
            // actor in both audit outcomes below.
            string user = RequestUserService.GetUserLogin(this.HttpContext.User);
            _logger.LogDebug("GatewayController.RegisterOBROVIKAgent()");
            if (request == null)
            {
                return new BadRequestResult();
            }
            // DeviceRestUrl and AccessCode are both mandatory, and an empty string counts as
            // missing. For example, an empty AccessCode returns 400 before the service is called,
            // and no audit entry is written.
            if (string.IsNullOrEmpty(request.DeviceRestUrl) || string.IsNullOrEmpty(request.AccessCode))
            {
                return new BadRequestObjectResult("Mandatory Fields missing");
            }

          
            try
            {
                var result = await _service.CreateAgent(request);
                // Success is audited only after CreateAgent completes, and the integer it returns
                // becomes the 200 response body.
                _auditLogManager.WriteEvent(user, AuditEventType.NetworkPortConfiguration, AuditOutcome.Success);
                return new OkObjectResult(result);
            }
            catch (HttpRequestException httpEx) 
            {
                _auditLogManager.WriteEvent(user, AuditEventType.NetworkPortConfiguration, AuditOutcome.Fail);
                return new BadRequestObjectResult(httpEx.Message);
            }

        }

        /// <summary>
        /// The base controller calls this for incoming application events. StartMaintenance returns
        /// void, so it is invoked synchronously and nothing is awaited, and other event types are
        /// only logged.
        /// </summary>
        protected override void HandleNotifyEventRequest(ApplicationEvent applicationEvent)
        {
            _logger.LogDebug("GatewayController.HandleNotifyEventRequest()");

            if (applicationEvent.EventType == ApplicationEventType.SingleSignOn)
            {
                _service.StartMaintenance(applicationEvent);
            }
            else
            {
                _logger.LogDebug("GatewayController.HandleNotifyEventRequest(): ignore event");
            }
        }


    }
}
