using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using OBROVIK.Manager.Rule.Factory;
using OBROVIK.Utility.Common.Authentication;
using OBROVIK.Utility.Common.Filters;
using OBROVIK.Utility.Communication.Routes;
using OBROVIK.Utility.DomainModel.AspNetCore.Mvc;
using OBROVIK.Utility.DomainModel.Event;
using OBROVIK.Utility.DomainModel.Users.Enums;
using VELRITIX.Manager.Rule.Service.Abstract;

namespace OBROVIK.Manager.Rule.Controllers
{
    /// <summary>
    /// The rule manager's event route ("events/report"): the services report application events
    /// here; the handler of the event type passes each on to the services subscribed to it and
    /// starts the tasks it triggers.
    /// </summary>
    [Authorize]
    [ApplicationRoute(typeof(RuleManagerServiceDescriptor))]
    [UnhandledExceptionFilter(typeof(RuleEventController))]
    [RoleAuthorization(UserRoles.System)]
    public class RuleEventController : Controller
    {
        private readonly ILogger<RuleEventController> logger;
        private readonly IEventHandlerFactory handlerFactory;
        private readonly IEventModelFactory modelFactory;
        private readonly IRuleService ruleService;

        public RuleEventController(ILogger<RuleEventController> logger, IEventHandlerFactory handlerFactory,
            IEventModelFactory modelFactory, IRuleService ruleService)
        {
            this.logger = logger;
            this.handlerFactory = handlerFactory;
            this.modelFactory = modelFactory;
            this.ruleService = ruleService;
        }

        /// <summary>Handles a reported application event; an event type without a handler fails.</summary>
        [HttpPost]
        [Route(RuleRoutes.ReportEvent)]
        [Versions("v0.8", "v1.0")]
        public IActionResult ReportEvent([FromBody] ApplicationEvent applicationEvent)
        {
            if (applicationEvent == null)
                return BadRequest("event is null");

            // An event type without a handler or model throws; the exception filter answers it.
            var handler = handlerFactory.CreateApplicationEventHandler(applicationEvent.EventType);
            var model = modelFactory.CreateApplicationEventModel(applicationEvent.EventType, applicationEvent.EventArgs?.Value ?? "{}");
            model.EventType = applicationEvent.EventType;
            handler.HandleEvent(model, ruleService);
            logger?.LogDebug("ReportEvent(): event {0} handled.", applicationEvent.EventType);
            return Ok();
        }
    }
}
