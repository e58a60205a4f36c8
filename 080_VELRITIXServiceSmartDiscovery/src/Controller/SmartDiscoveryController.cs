/*
 * Reacts to application events for authenticated administrators by passing them to the smart
 * discovery service. A configuration switch can turn off all handling. Otherwise a finished
 * temporary task triggers a results update, and a maintenance start runs discovery only if the
 * system function settings enable it. Any other event type, and any failure from the service, ends
 * in a debug log entry, so no exception leaves the handler.
 */
using VELRITIX.Service.SmartDiscovery.Service.Abstract;
using Microsoft.AspNetCore.Authorization;
using Microsoft.Extensions.Logging;
using OBROVIK.Service.SystemConfiguration.Services.Abstract;
using OBROVIK.Utility.Common.Authentication;
using OBROVIK.Utility.DomainModel.Application;
using OBROVIK.Utility.DomainModel.AspNetCore.Mvc;
using OBROVIK.Utility.DomainModel.Event;
using OBROVIK.Utility.DomainModel.Users.Enums;
using OBROVIK.Utility.EventBase.Controllers;
using System;

namespace VELRITIX.Service.SmartDiscovery.Controller
{
    /// <summary>
    /// Provides controller of the discovery service
    /// </summary>
    [Authorize]
    [ApplicationRoute(typeof(SmartDiscoveryDescriptor))]
    [UnhandledExceptionFilter(typeof(SmartDiscoveryController))]
    [RoleAuthorization(UserRoles.Administrator)]
    public class SmartDiscoveryController : EventDependendController<SmartDiscoveryController>
    {
        private ILogger<SmartDiscoveryController> _logger;

        private ISmartDiscoveryService _service;
        private readonly ISystemService _systemService;
        /// <summary>
        /// Read through Value each time an event arrives, so the disable flag is checked per event
        /// rather than once at construction.
        /// </summary>
        private readonly Microsoft.Extensions.Options.IOptions<AppSettings> _settings;

        /// <summary>
        /// Initializes a new instance of the <see cref="SmartDiscoveryController"/> class.
        /// </summary>
        /// <param name="logger">The logger.</param>
        /// <param name="service">The service.</param>
        public SmartDiscoveryController(
            ILogger<SmartDiscoveryController> logger,
            ISmartDiscoveryService service,
            ISystemService systemService,
            Microsoft.Extensions.Options.IOptions<AppSettings> settings
            ) : base(logger)
        {
            _logger = logger;
            _service = service;
            _systemService = systemService;
            _settings = settings;
        }

        /// <summary>
        /// Handles the notify event request.
        /// </summary>
        /// <param name="applicationEvent">The <see cref="ApplicationEvent"/> instance containing the event data.</param>
        protected override void HandleNotifyEventRequest(ApplicationEvent applicationEvent)
        {
            _logger.LogDebug("SmartDiscoveryController.HandleNotifyEventRequest received application event " + applicationEvent.EventType.ToString());
            // This switch is checked before the event type. When it is set, no event reaches the
            // service, so finished temporary tasks also stop updating results.
            if (_settings.Value.DisableSmartDiscovery)
            {
                _logger.LogDebug("Skip smart discovery, because it is disabled in config file");
                return;
            }

            try
            {
                switch (applicationEvent.EventType)
                {
                    case ApplicationEventType.TempTaskFinished:
                        _service.UpdateResults(applicationEvent);
                        break;
                    case ApplicationEventType.MaintenanceStart:
                        // This second switch only guards discovery at maintenance start. Results
                        // from finished temporary tasks are still processed when it is off.
                        if (_systemService.GetFunctionSettings().EnableSmartDiscovery)
                            _service.SmartDiscover(applicationEvent);
                        else
                            _logger.LogDebug("Skip smart discovery, because it is disabled in function settings");
                        break;

                    default:
                        _logger.LogDebug("SmartDiscoveryController.HandleNotifyEventRequest event " + applicationEvent.EventType.ToString() + " is not supported");
                        // Caught by the handler's own catch block, so an unsupported event ends as
                        // a debug log entry and never reaches the caller.
                        throw new ArgumentException("Event type unsupported");
                }
            }
            catch (Exception exc)
            {
                // All service failures land here and are logged only at debug level, so they stay
                // invisible when that level is filtered out.
                _logger.LogDebug("SmartDiscoveryController.HandleNotifyEventRequest event " + applicationEvent.EventType.ToString() + " threw exception " + exc.Message.ToString());
            }
        }
    }
}
