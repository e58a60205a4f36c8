/*
 * Exposes HTTP endpoints for reading and changing polling settings and for scheduling polling
 * tasks, and also receives application events; each request or event is passed on to the injected
 * polling service. Settings changes are written to the audit log with the caller's login and the
 * four requested frequencies, whether the request is rejected, fails or succeeds. Every action
 * sits behind the class-level System role check, and the write and schedule actions also declare
 * the Administrator role. Event handling dispatches on the event type and swallows any exception
 * after logging it.
 */
using VELRITIX.Manager.Polling.Service.Abstract;
using VELRITIX.Utility.DomainModel.Polling;
using VELRITIX.Utility.DomainModel.Polling.Enum;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.AuditLogCore.Factory.Abstract;
using OBROVIK.Utility.AuditLogCore.Model;
using OBROVIK.Utility.Common.Authentication;
using OBROVIK.Utility.Common.Filters;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.DomainModel.AspNetCore.Mvc;
using OBROVIK.Utility.DomainModel.Event;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.Users.Enums;
using OBROVIK.Utility.EventBase.Controllers;
using System;
using System.Linq;

namespace VELRITIX.Manager.Polling.Controllers
{
    [Authorize]
    [ApplicationRoute(typeof(PollingManagerServiceDescriptor))]
    [UnhandledExceptionFilter(typeof(PollingManagerController))]
    [RoleAuthorization(UserRoles.System)]
    public class PollingManagerController : EventDependendController<PollingManagerController>
    {
        private IPollingService m_service;
        private readonly IAuditLogManager _auditLogSessionManager;

        /// <summary>
        /// A null logger or service throws ArgumentNullException, while the audit manager is stored
        /// as given.
        /// </summary>
        public PollingManagerController(ILogger<PollingManagerController> logger 
            , IPollingService service
            , IAuditLogManager auditLogSessionManager
        ) : base(logger)
        {
            if (logger == null)
            {
                throw new ArgumentNullException(nameof(logger));
            }

            if (service == null)
            {
                throw new ArgumentNullException(nameof(service));
            }

            this.m_service = service;

            _auditLogSessionManager = auditLogSessionManager;
        }

        [HttpGet]
        [Route("settings")]
        [Versions("v0.8")]
        [Produces(typeof(PollingSettingsResult))]
        [RoleAuthorization(UserRoles.System)]
        public IActionResult GetPollingSettings([FromQuery] string deviceId)
        {
            // A device id that is null, empty or only whitespace falls through to the global
            // settings, so a GET with no query value returns those instead of per-device
            // intervals.
            if (!string.IsNullOrWhiteSpace(deviceId))
            {
                // The device id goes into the log through Hash() rather than in plain form.
                this._logger.LogDebug($"GetPollingSettings(): Getting polling intervals for DeviceId = {deviceId.Hash()}");
                return new OkObjectResult(this.m_service.GetPollingIntervalForDevice(deviceId));
            }

            this._logger.LogDebug($"GetPollingSettings(): Getting polling settings.");
            return new OkObjectResult(this.m_service.GetPollingSettings());
        }

        [HttpPut]
        [Route("settings")]
        [Versions("v0.8")]
        [Produces(typeof(bool))]
        [RoleAuthorization(UserRoles.Administrator)]
        public IActionResult ModifyPollingSettings([FromBody] ModifyPollingSettingsRequest request)
        {
            // The login is read before validation because both the failure audit entry and the
            // success audit entry need it.
            var userLogin = RequestUserService.GetUserLogin(this.HttpContext.User);
           

            // A request that fails IsValid is audited as a Failure and answered with a 400 that
            // has no body, and the service is never called.
            if (!request.IsValid())
            {
                _logger.LogDebug($"ModifyPollingSettings(): Invalid request");

                // Null frequencies become empty strings here, so the audit entry keeps the same
                // four values in the same order even for incomplete requests.
                _auditLogSessionManager.WriteEvent(
                    userLogin,
                    AuditEventType.PollingSettingsChange,
                    AuditOutcome.Failure,
                    request.AlertsFrequency?.ToString() ?? string.Empty,
                    request.DeviceInformationFrequency?.ToString() ?? string.Empty,
                    request.TonerLevelFrequency?.ToString() ?? string.Empty,
                    request.CounterFrequency?.ToString() ?? string.Empty
                    );

                return new BadRequestResult();
            }
            
            // Every requested value is logged as one semicolon-joined line before the change is
            // applied.
            _logger.LogDebug($"ModifyPollingSettings(): Modifying polling with values {string.Join(";",request.ToDictionary())}");
            bool result = this.m_service.ModifyPollingSettings(request);


            // Audited as a success or failure according to what the service returns; the result
            // also goes back to the caller.
            _auditLogSessionManager.WriteEvent(
                    userLogin,
                    AuditEventType.PollingSettingsChange,
                    result ? AuditOutcome.Success : AuditOutcome.Failure, request.AlertsFrequency.ToString(), request.DeviceInformationFrequency.ToString(), request.TonerLevelFrequency.ToString(), request.CounterFrequency.ToString()
                    );


            // The service's boolean result comes back with status 200 even when it is false, so
            // callers must read the body to tell a failed change from a successful one.
            return new OkObjectResult(result);
        }

        [HttpPost]
        [Route("tasks/schedule")]
        [Versions("v0.8")]
        [Produces(typeof(int))]
        [RoleAuthorization(UserRoles.Administrator)]
        public IActionResult SchedulePollingTask([FromBody] OBROVIK.Utility.DomainModel.TaskManager.ScheduleTaskRequest request)
        {
            // The request goes to the service unchanged, and whatever the service returns
            // (declared as an int) is sent back in a 200 response.
            this._logger.LogDebug($"SchedulePollingTask(): Request name {request.TaskName}.");
            return new OkObjectResult(
                this.m_service.SchedulePollingTask(request)
            );
        }

        /// <summary>
        /// Runs the service handler that matches the event type, and each case runs synchronously
        /// on the calling thread.
        /// </summary>
        protected override void HandleNotifyEventRequest(ApplicationEvent applicationEvent)
        {
            base._logger.LogDebug($"HandleNotifyEventRequest(): Event type {applicationEvent.EventType}");
            
            try
            {
                switch (applicationEvent.EventType)
                {
                    case ApplicationEventType.TaskFinished:
                        // This is the only handler that returns a task, and
                        // GetAwaiter().GetResult() blocks until it completes. It rethrows any
                        // failure unwrapped, so the catch below sees the original exception type.
                        this.m_service.HandleTaskFinished(applicationEvent).GetAwaiter().GetResult();
                        break;
                    case ApplicationEventType.NewDevicesDiscovered:
                        this.m_service.HandleNewDevicesDiscovered(applicationEvent);
                        break;
                    case ApplicationEventType.NewGWDevicesDiscovered:
                        this.m_service.HandleNewGWDevicesDiscovered(applicationEvent);
                        break;
                    case ApplicationEventType.ServiceStarted:
                        this.m_service.RunPollingScheduleAfterDMStarted(applicationEvent);
                        break;
                    case ApplicationEventType.RatingDecrease:
                        this.m_service.DecrementActivityRating(applicationEvent);
                        break;
                    case ApplicationEventType.GWManualRegistration:
                        this.m_service.HandleGWManualRegisterd(applicationEvent);
                        break;

                    // An event type without a case is logged as a warning and then reported
                    // through an ArgumentException, which the catch below absorbs.
                    default:
                        this._logger.LogWarning($"HandleNotifyEventRequest. Event type {applicationEvent.EventType} unsupported but was handled.");
                        throw new ArgumentException("Event type unsupported");
                }
            }
            catch (Exception ex)
            {
                // Any exception from a handler, including the one for an unsupported type, is only
                // written at debug level and never reaches the caller of this method.
                base._logger.LogDebug(ex.ToString());
            }
        }
    }
}
