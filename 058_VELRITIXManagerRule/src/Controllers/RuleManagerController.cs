/*
 * Exposes the rule manager's HTTP endpoints: devices report property changes and account-counter
 * changes, and administrators read which properties and alerts triggers can use. Each reported
 * change is paired with an event handler and passed, with the device id, to the injected rule
 * service, which does the rule work. The controller only splits a request into per-property and
 * per-account calls. The read endpoints reshape the service's property map into a list and return
 * the alert list of a fresh TriggerConfiguration.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VELRITIX.Manager.Rule.EventHandler.PropertyChangedEventHandlers;
using VELRITIX.Manager.Rule.Factory;
using VELRITIX.Manager.Rule.Model;
using VELRITIX.Manager.Rule.Service.Abstract;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using OBROVIK.Manager.Rule;
using OBROVIK.Utility.Common.Authentication;
using OBROVIK.Utility.Common.Filters;
using OBROVIK.Utility.DomainModel.AspNetCore.Mvc;
using VELRITIX.Utility.DomainModel.RuleManager;
using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking;
using VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking;
using OBROVIK.Utility.DomainModel.Users.Enums;
using VELRITIX.Utility.DomainModel.JobAccounting.Enums;

namespace VELRITIX.Manager.Rule.Controllers
{
    /// <summary>
    /// Every action requires an authenticated user; the class-level role is Administrator, and the
    /// two report actions also carry the Device role attribute.
    /// </summary>
    [Authorize]
    [ApplicationRoute(typeof(RuleManagerServiceDescriptor))]
    [UnhandledExceptionFilter(typeof(RuleManagerController))]
    [RoleAuthorization(UserRoles.Administrator)]
    public class RuleManagerController : Controller
    {
        private readonly ILogger<RuleManagerController> _logger;
        private readonly IRuleService rmService;
        /// <summary>
        /// Both dependencies are required; a null one fails construction with ArgumentNullException
        /// rather than failing later inside an action.
        /// </summary>
        public RuleManagerController(ILogger<RuleManagerController> logger, IRuleService service)
        {
            if (logger == null)
            {
                throw new ArgumentNullException(nameof(logger));
            }
            if (service == null)
            {
                throw new ArgumentNullException(nameof(service));
            }

            _logger = logger;
            rmService = service;
        }


        /// <summary>
        /// Report device's property changed.
        /// Sample URL: https://localhost:4242/api/v1/rule-manager/properties/report-changed/{deviceId}
        /// </summary>
        /// <param name="deviceId">A unique deviceId among all connected devices.</param>
        /// <param name="request">Key-value pair(s) of the changed property(ies).</param>
        /// <returns></returns>
        [HttpPost]
        [Route("properties/report-changed/{deviceId}")]
        [Versions("v0.8")]
        [Produces(typeof(OkResult))]
        [RoleAuthorization(UserRoles.Device)]
        public IActionResult ReportPropertyChanged(string deviceId, [FromBody] PropertyEvent request)
        {
            // A missing body throws instead of returning a result, and the exception message is
            // just the parameter name.
            if (request == null)
            {
                _logger.LogDebug($"event request is null");
                throw new ArgumentException(nameof(request));
            }

            foreach (var item in request.EventArgs)
            {
                _logger.LogDebug("Create event handler for device property = {0}", item.Property);
                // A new factory per item picks the handler from the property, so the changed
                // properties in one request may each get a different handler.
                var eventHandler = new EventHandlerFactory().CreatePropertyChangedEventHandler(item.Property);
                rmService.NotifyPropertyChangeEvent(item, eventHandler, deviceId);
            }
            return new OkResult();
        }

        /// <summary>
        /// Report device's account counter property changed.
        /// Sample URL: https://localhost:4242/api/v1/rule-manager/properties/report-account-counter-changed/{deviceId}
        /// </summary>
        /// <param name="deviceId">A unique deviceId among all connected devices.</param>
        /// <param name="request">Key-value pair(s) of the changed property(ies).</param>
        /// <returns></returns>
        [HttpPost]
        [Route("properties/report-account-counter-changed/{deviceId}")]
        [Versions("v0.8")]
        [Produces(typeof(OkResult))]
        [RoleAuthorization(UserRoles.Device)]
        public IActionResult ReportAccountCounterPropertyChanged(string deviceId, [FromBody] AccountCounterPropertyEvent request)
        {
            if (request == null)
            {
                _logger.LogError($"ReportAccountCounterPropertyChanged(): Event request is null");
                throw new ArgumentException(nameof(request));
            }

            // For each reported property every account is scanned, and only counters whose status
            // maps to that property are forwarded.
            foreach (var item in request.EventArgs)
            {
                // Index of the current account; it selects the matching row in
                // AccountCounterNames, Values, Limits, AccountId and AccountName, so all of these
                // must be parallel to AccountCounterStatus.
                var accountIdcount = 0;
                _logger.LogError("ReportAccountCounterPropertyChanged(): Create event handler for device property = {0}", item.Property);
                // One handler instance serves every account for this property.
                var eventHandler = new AccountCounterChangedEventHandler();

                foreach (var accountCounterValue in request.AccountCounterStatus)
                {
                    // Position of the current counter within the account's row, used to take the
                    // same counter from the other parallel rows.
                    var counter = 0;
                    var accountCounterNames = new List<string>();
                    var accountCounterValues = new List<string>();
                    var accountCounterLimits = new List<string>();
                    var accountCounterStatus = new List<string>();
                    foreach (var value in accountCounterValue)
                    {
                        // The status string is parsed as an int, and a non-number throws
                        // FormatException. Exceeded maps to PropOverdrawnLimitAlert and any other
                        // status to PropApproachingLimitAlert. A counter is kept only when that
                        // result equals the item's property. Example: for statuses [Exceeded,
                        // other], PropOverdrawnLimitAlert keeps counter 0 only, and
                        // PropApproachingLimitAlert keeps counter 1 only.
                        if ((Convert.ToInt32(value) == ((int)AccountStatuses.Exceeded) ? TrackedProperty.PropOverdrawnLimitAlert : TrackedProperty.PropApproachingLimitAlert) == item.Property)
                        {
                            accountCounterNames.Add(request.AccountCounterNames.ToList()[accountIdcount].ToList()[counter]);
                            accountCounterValues.Add(request.AccountCounterValues.ToList()[accountIdcount].ToList()[counter]);
                            accountCounterLimits.Add(request.AccountCounterLimits.ToList()[accountIdcount].ToList()[counter]);
                            accountCounterStatus.Add(request.AccountCounterStatus.ToList()[accountIdcount].ToList()[counter]);
                        }
                        counter++;
                    }

                    // An account with no matching counter produces no call, so one request may
                    // notify for some accounts and not others.
                    if (accountCounterNames.Count > 0)
                    {
                        rmService.NotifyAccountCounterPropertyChangedEvent(item, eventHandler, deviceId,
                                                                           request.AccountId.ToArray()[accountIdcount],
                                                                           request.AccountName.ToArray()[accountIdcount],
                                                                           accountCounterNames, accountCounterValues, accountCounterLimits, accountCounterStatus);
                    }
                    // Advances for every account, matched or not, keeping the index aligned with
                    // the parallel rows.
                    accountIdcount++;
                }
            }
            return new OkResult();
        }

        /// <summary>
        /// Returns the list of rule propeties along with their categories for rule creation.
        /// Sample URL:https://localhost:4242/api/v1/rule-manager/properties
        /// </summary>
        /// <returns></returns>
        [HttpGet()]
        [Route("properties")]
        [Versions("v0.8")]
        [Produces(typeof(List<DeviceProperty>))]
        public IActionResult GetDevicePropertyForTrigger()
        {
            var properties = rmService.GetDevicePropertyForTrigger();
            // Each dictionary entry becomes one DeviceProperty, with the event type from the key
            // and its tracked properties from the value.
            var triggerProperty = properties.Select(x => new DeviceProperty()
            {
                EventType = x.Key,
                TrackedProperties = x.Value
            }).ToList();
            return new OkObjectResult(triggerProperty);
        }

        /// <summary>
        /// Returns the list of alert that can be supprted by Trigger.
        /// Sample URL:https://localhost:4242/api/v1/rule-manager/properties/alerts
        /// </summary>
        /// <returns></returns>
        [HttpGet()]
        [Route("properties/alerts")]
        [Versions("v0.8")]
        [Produces(typeof(TrackedDeviceAlert))]
        public IActionResult GetValuesForAlerts()
        {
            // A new configuration is built on each request, and the response is its
            // AllSupprtedAlerts value.
            var triggerConfig = new TriggerConfiguration();
            var alerts = triggerConfig.AllSupprtedAlerts;
            return new OkObjectResult(alerts);
        }
    }
}
