/*
 * Exposes an HTTP API for managing network device discovery: it validates discovery requests,
 * fills in omitted passwords, and hands the work to IDiscoveryManager, the task manager service or
 * the rule manager. Add, update and discover requests share one path: IsValidRequest checks the
 * body, then each password the client did not flag as new is replaced with a default or a stored
 * value before the manager is called. Audit entries are written after each add, update and delete,
 * and one entry is written for each device found when a discovery task finishes. The finish event
 * arrives through HandleNotifyEventRequest, which logs the found devices, creates a notification,
 * and forwards a NewDevicesScanned event to the rule manager. Task status, counts and cancellation
 * go through the task manager endpoint that the service registry returns.
 */
using VELRITIX.Manager.Discovery.Handlers;
using VELRITIX.Manager.Discovery.Services;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.AccessDevice.DeviceController.Abstract;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.Discovery;
using VELRITIX.Utility.DomainModel.Event.EventArgsModel;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Authentication;
using OBROVIK.Utility.Common.Constants;
using OBROVIK.Utility.Common.Filters;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.Communication.Routes;
using OBROVIK.Utility.DomainModel.AspNetCore.Mvc;
using OBROVIK.Utility.DomainModel.Constants;
using OBROVIK.Utility.DomainModel.Event.EventArgsModel;
using OBROVIK.Utility.EventBase.Controllers;
using OBROVIK.Utility.Ioc;
using VELRITIX.Utility.FeatureSupport.AccessAttribute;
using OBROVIK.Utility.DomainModel.Service;
using VELRITIX.Utility.FeatureSupport.PropertyAccessor.ScheduleAutomaticDiscovery;
using System;
using System.Collections.Generic;
using OBROVIK.Utility.AuditLogCore.Factory.Abstract;
using OBROVIK.Utility.AuditLogCore.Model;
using OBROVIK.Utility.AuditLogCore;
using OBROVIK.Utility.DomainModel.Users.Enums;
using System.Net;
using System.Linq;
using System.Threading.Tasks;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.ServiceRegistry;
using OBROVIK.Utility.DomainModel.Event;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using Newtonsoft.Json;

namespace VELRITIX.Manager.Discovery.Controllers;

using VELRITIX.Utility.DomainModel.Discovery.Enums;

/// <summary>
/// Every action sits under the "discovery-service" route prefix. It needs an authenticated caller
/// in the SuperAdmin role, and the exception filter handles unhandled exceptions. The
/// event-dependent base class calls HandleNotifyEventRequest when an application event arrives.
/// </summary>
[Route("discovery-service")]
[Authorize]
[UnhandledExceptionFilter(typeof(DiscoveryManagerController))]
[RoleAuthorization(UserRoles.SuperAdmin)]
public class DiscoveryManagerController : EventDependendController<DiscoveryManagerController>
{
    /// <summary>
    /// Logger used by this class's own messages; several actions log through the inherited _logger
    /// instead.
    /// </summary>
    private readonly ILogger<DiscoveryManagerController> _log;
    /// <summary>
    /// Holds discovery jobs, schedules and task lookups; nearly every action delegates to it.
    /// </summary>
    private readonly IDiscoveryManager _discoveryMngr;
    /// <summary>
    /// Resolves the task manager service endpoint for GetDiscoveredDevices and CancelDiscovery.
    /// </summary>
    private readonly IRegistryClient _svcRegistry;
    /// <summary>
    /// Writes single audit events and opens sessions that batch several audit writes under one
    /// login.
    /// </summary>
    private readonly IAuditLogManager _auditLogSessionManager;

    /// <summary>
    /// All four dependencies come from dependency injection; the logger is also passed to the base
    /// controller.
    /// </summary>
    public DiscoveryManagerController(
        ILogger<DiscoveryManagerController> log,
        IDiscoveryManager discoveryMngr,
        IRegistryClient svcRegistry,
        IAuditLogManager auditLogSessionManager) : base(log)
    {
        this._log = log;
        this._discoveryMngr = discoveryMngr;
        this._svcRegistry = svcRegistry;
        this._auditLogSessionManager = auditLogSessionManager;
    }

    /// <summary>
    /// Gets status of discovery task
    /// </summary>
    /// <param name="taskId">Discovery task Id</param>
    /// <returns>Discovery task status</returns>
    [HttpGet]
    [Route("status/{taskId}")]
    [Produces(typeof(DiscoveryStatus))]
    [Versions(versions: new[] { "v0.9" })]
    public async Task<IActionResult> GetDiscoveryTaskStatus(int taskId)
    {
        // Only negative ids are rejected, so a taskId of 0 passes this check and goes to the
        // manager.
        if (taskId < 0)
        {
            this._logger.LogWarning($"GetDiscoveryTaskStatus(): Invalid taskId");
            return new BadRequestObjectResult("Task Id should be greater than 0");
        }

        // Whatever the manager returns is wrapped in a 200 response, including a null result.
        return new OkObjectResult(await this._discoveryMngr.GetDiscoveryTaskStatus(taskId));
    }

    /// <summary>
    /// Adds new discovery task
    /// </summary>
    /// <param name="discoveryDetails">Discovery details</param>
    /// <returns>Status code</returns>
    [HttpPost]
    [Route("add-settings")]
    [Produces(typeof(HttpStatusCode))]
    [Versions(versions: new[] { "v1.8" })]
    public async Task<IActionResult> AddDiscoveryTask([FromBody] DiscoveryDetails discoveryDetails)
    {
        // IsValidRequest sets errorAction only when it returns false, so errorAction is read only
        // on that path.
        if (true != this.IsValidRequest(discoveryDetails, out IActionResult errorAction))
        {
            return errorAction;
        }

        // The client sends a new password only when the matching IsNewPasswordSet flag is true. A
        // missing flag object counts as "not new", so the command center password falls back to
        // the configured default.
        if (discoveryDetails.DeviceConnectionParams.IsNewPasswordSet == null
            || false == discoveryDetails.DeviceConnectionParams.IsNewPasswordSet.IsNewCCRXPasswordSet)
        {
            var defaultSettings = DefaultConfigurationHandler.GetDefaultDiscoverySettings();
            discoveryDetails.DeviceConnectionParams.CommandCenterPassword = defaultSettings.DeviceConnectionParams.CommandCenterPassword;
        }

        // The same fallback applies to the SNMPv3 password; each of the four blocks reloads the
        // defaults on its own.
        if (discoveryDetails.DeviceConnectionParams.IsNewPasswordSet == null
            || false == discoveryDetails.DeviceConnectionParams.IsNewPasswordSet.IsNewSnmpv3PasswordSet)
        {
            var defaultSettings = DefaultConfigurationHandler.GetDefaultDiscoverySettings();
            discoveryDetails.DeviceConnectionParams.SnmpV3Password = defaultSettings.DeviceConnectionParams.SnmpV3Password;
        }

        // The SNMPv3 privacy password follows the same rule: it is kept from the request only when
        // flagged as new.
        if (discoveryDetails.DeviceConnectionParams.IsNewPasswordSet == null
            || false == discoveryDetails.DeviceConnectionParams.IsNewPasswordSet.IsNewSnmpv3PrivacyPasswordSet)
        {
            var defaultSettings = DefaultConfigurationHandler.GetDefaultDiscoverySettings();
            discoveryDetails.DeviceConnectionParams.SnmpV3PrivacyPassword = defaultSettings.DeviceConnectionParams.SnmpV3PrivacyPassword;
        }

        // The login password follows the same rule. With IsNewPasswordSet null, all four blocks
        // run and the default settings are read four times.
        if (discoveryDetails.DeviceConnectionParams.IsNewPasswordSet == null
            || false == discoveryDetails.DeviceConnectionParams.IsNewPasswordSet.IsNewLoginPasswordSet)
        {
            var defaultSettings = DefaultConfigurationHandler.GetDefaultDiscoverySettings();
            discoveryDetails.DeviceConnectionParams.LoginPassword = defaultSettings.DeviceConnectionParams.LoginPassword;
        }

        // The caller's login names the task's owner and the audit entry; it is taken from the
        // authenticated principal.
        string login = RequestUserService.GetUserLogin(this.HttpContext.User);
        // The job name returned by AddDiscoveryTask is not used here, unlike in
        // UpdateDiscoveryTask.
        this._discoveryMngr.AddDiscoveryTask(discoveryDetails, login);

        // The audit entry is written after AddDiscoveryTask returns and is recorded as successful;
        // the task label identifies it.
        this._auditLogSessionManager.WriteEvent(
            login,
            AuditEventType.IPDiscoveryAddDiscoveryTask,
            AuditOutcome.Success,
            discoveryDetails.Label);

        // The response carries no body, only status 200.
        return new OkResult();
    }

    /// <summary>
    /// The base class calls this for incoming application events. Only TaskFinished events for
    /// tasks that include the DiscoveryDeviceManager operation do any work. It blocks on .Result
    /// for each async call, so it runs synchronously.
    /// </summary>
    protected override void HandleNotifyEventRequest(OBROVIK.Utility.DomainModel.Event.ApplicationEvent applicationEvent)
    {
        this._log.LogDebug($"HandleNotifyEventRequest(): {applicationEvent.EventType} ...");

        // Any other event type is logged at debug level above and otherwise ignored.
        if (ApplicationEventType.TaskFinished == applicationEvent.EventType)
        {
            // EventArgs.Value holds a JSON string, which is deserialized into the task-finished
            // model to get the task id and operation types.
            var eventArgs = JsonConvert.DeserializeObject<TempTaskFinishedEventModel>(applicationEvent.EventArgs.Value);
            // Other finished tasks also raise TaskFinished, so the operation types are checked to
            // act only on discovery tasks.
            if (eventArgs.OperationTypes.Contains(OperationType.DiscoveryDeviceManager))
            {
                // The manager is asked for the device ids found by this task; these ids drive the
                // audit, the log line and the rule manager event.
                IEnumerable<string> discoveredDeviceIds = this._discoveryMngr.GetDiscoveredDevices(eventArgs.TaskId).Result;

                // The audit session runs under the "System" login because no user request is
                // involved. Disposing it with using closes the batch after the loop.
                using (var session = this._auditLogSessionManager.CreateAuditLogSession("System"))
                {
                    foreach (var deviceId in discoveredDeviceIds)
                    {
                        // Each discovered device gets its own IPDiscoveryDeviceFound entry; if the
                        // task found no devices, nothing is written.
                        session.Write(AuditEventType.IPDiscoveryDeviceFound, AuditOutcome.Success, deviceId);
                    }
                }

                // The device ids are hashed with LogProtector.Hash before they are joined into the
                // debug message, so raw ids do not reach the log.
                this._log.LogDebug($"HandleNotifyEventRequest(): Discovered device Ids for Rule manager notification: {string.Join(", ", discoveredDeviceIds?.Select(LogProtector.Hash))}");
                // The finished notification is created before the rule manager is told about the
                // new devices.
                this._discoveryMngr.CreateDiscoveryTaskFinishedNotification(eventArgs.TaskId);

                // The inner model repeats the NewDevicesScanned type and carries the id list,
                // copied with ToList.
                var devicesDiscoveredEventArgs = new DevicesDiscoveredEventModel
                {
                    EventType = ApplicationEventType.NewDevicesScanned,
                    DeviceIds = discoveredDeviceIds.ToList()
                };
                var applicationEvent1 = new ApplicationEvent
                {
                    EventType = ApplicationEventType.NewDevicesScanned,
                    EventArgs = new ApplicationEventArgs { Value = JsonConvert.SerializeObject(devicesDiscoveredEventArgs) }
                };

                // The rule manager endpoint is resolved through the IoC container at call time,
                // and the event is posted to its "events/report" route. The call blocks until the
                // post completes.
                var ruleNotifyresult = PostHelper.PostRequest<ApplicationEvent>(
                RuleRoutes.TaskRouteHelper(
                    IoC.Instance().Get<IRuleManagerClient>().GetServiceEndpoint().Result.ToString(),
                    "events/report"),
                applicationEvent1).Result;

                // The post result is only logged; a failed notification does not change what this
                // handler does.
                this._log.LogDebug(
                    $"HandleNotifyEventRequest(): {applicationEvent.EventType}: ruleNotifyresult: {ruleNotifyresult}");
            }
        }
    }

    /// <summary>
    /// Run existing discovery task manually
    /// </summary>
    /// <param name="jobName">Job name</param>
    /// <returns>Status code</returns>
    [HttpPost]
    [Route("run/{jobName}")]
    [Produces(typeof(HttpStatusCode))]
    [Versions(versions: new[] { "v0.9" })]
    public async Task<IActionResult> RunDiscoveryTask(string jobName)
    {
        // An empty or null job name is rejected before the manager is called.
        if (string.IsNullOrEmpty(jobName))
        {
            this._logger.LogWarning($"RunDiscoveryTask(): Invalid job name");
            return new BadRequestObjectResult("Job Name can't be empty");
        }

        // The manager's result for the run is returned as the body; the caller's login goes with
        // the request.
        return new OkObjectResult(
            await this._discoveryMngr.RunDiscoveryTask(
                jobName,
                RequestUserService.GetUserLogin(this.HttpContext.User)));
    }

    /// <summary>
    /// Deletes discovery tasks
    /// </summary>
    /// <param name="jobNames">Job names</param>
    /// <returns>Status code</returns>
    [HttpDelete]
    [Route("delete")]
    [Produces(typeof(DiscoveryDetails))]
    [Versions(versions: new[] { "v0.9" })]
    public async Task<IActionResult> DeleteDiscoveryTask([FromQuery] string[] jobNames)
    {
        // Only a missing query array is rejected; an empty array passes and produces no audit
        // entries.
        if (null == jobNames)
        {
            this._logger.LogWarning($"DeleteDiscoveryTask(): Invalid definitions");
            return new BadRequestObjectResult("Invalid definitions");
        }

        // The scheduled tasks are read before deletion because their labels are needed for the
        // audit entries below. Once the jobs are deleted, those labels are gone.
        IEnumerable<DiscoveryBaseInfo> discoveryProperties = this._discoveryMngr.GetDiscoveryScheduledTasks().Result;

        // All named jobs are deleted in one call before any audit entry is written.
        this._discoveryMngr.DeleteDiscoveryJobs(jobNames);

        string login = RequestUserService.GetUserLogin(this.HttpContext.User);
        // One audit session under the caller's login batches an entry for every deleted job.
        using (var session = this._auditLogSessionManager.CreateAuditLogSession(login))
        {
            foreach (var jobName in jobNames)
            {
                // Each entry records the label of the first scheduled task whose JobName matches
                // the deleted name.
                session.Write(
                    AuditEventType.IPDiscoveryDeleteDiscoverySettings,
                    AuditOutcome.Success,
                    discoveryProperties.First(x => x.JobName == jobName).Label);
            }
        }

        return new OkResult();
    }

    /// <summary>
    /// Edits (Updates) discovery task setup
    /// </summary>
    /// <param name="jobName">Job name</param>
    /// <param name="discoveryDetails">Discovery details</param>
    /// <returns>Status code</returns>
    [HttpPut]
    [Route("edit/{jobName}")]
    [Produces(typeof(string))]
    [Versions(versions: new[] { "v0.9" })]
    public async Task<IActionResult> UpdateDiscoveryTask(string jobName, [FromBody] DiscoveryDetails discoveryDetails)
    {
        // The body is validated before the job name is checked. A bad body therefore returns the
        // body error even when the name is also empty.
        if (true != this.IsValidRequest(discoveryDetails, out IActionResult errorAction))
        {
            return errorAction;
        }

        // The warning names GetDiscoveryTask, but it is logged from this update action.
        if (string.IsNullOrEmpty(jobName))
        {
            this._logger.LogWarning($"GetDiscoveryTask(): Invalid job name");
            return new BadRequestObjectResult("Job Name can't be empty");
        }

        // A job that does not exist yields 404 with the job name as the body; nothing is deleted
        // or added.
        if (null == await this._discoveryMngr.GetDiscoveryJob(jobName))
        {
            this._logger.LogWarning($"UpdateDiscoveryTask(): job {jobName} not found");
            return new NotFoundObjectResult(jobName);
        }

        if (discoveryDetails.DeviceConnectionParams.IsNewPasswordSet == null
            || false == discoveryDetails.DeviceConnectionParams.IsNewPasswordSet.IsNewCCRXPasswordSet)
        {
            // The stored job is fetched again for each password that is kept, so up to four reads
            // can happen.
            var oldDiscoveryDetails = await this._discoveryMngr.GetDiscoveryJob(jobName);
            // An unflagged password is copied from the stored job, so editing other settings keeps
            // the existing secret. For example, if only IsNewLoginPasswordSet is true, the other
            // three passwords come from storage.
            discoveryDetails.DeviceConnectionParams.CommandCenterPassword = oldDiscoveryDetails.DeviceConnectionParams.CommandCenterPassword;
        }

        if (discoveryDetails.DeviceConnectionParams.IsNewPasswordSet == null
            || false == discoveryDetails.DeviceConnectionParams.IsNewPasswordSet.IsNewSnmpv3PasswordSet)
        {
            var oldDiscoveryDetails = await this._discoveryMngr.GetDiscoveryJob(jobName);
            // The SNMPv3 password is kept from the stored job unless the client flagged a new one.
            discoveryDetails.DeviceConnectionParams.SnmpV3Password = oldDiscoveryDetails.DeviceConnectionParams.SnmpV3Password;
        }

        if (discoveryDetails.DeviceConnectionParams.IsNewPasswordSet == null
            || false == discoveryDetails.DeviceConnectionParams.IsNewPasswordSet.IsNewSnmpv3PrivacyPasswordSet)
        {
            var oldDiscoveryDetails = await this._discoveryMngr.GetDiscoveryJob(jobName);
            // The SNMPv3 privacy password is kept from the stored job unless the client flagged a
            // new one.
            discoveryDetails.DeviceConnectionParams.SnmpV3PrivacyPassword = oldDiscoveryDetails.DeviceConnectionParams.SnmpV3PrivacyPassword;
        }

        if (discoveryDetails.DeviceConnectionParams.IsNewPasswordSet == null
            || false == discoveryDetails.DeviceConnectionParams.IsNewPasswordSet.IsNewLoginPasswordSet)
        {
            var oldDiscoveryDetails = await this._discoveryMngr.GetDiscoveryJob(jobName);
            // The login password is kept from the stored job unless the client flagged a new one.
            discoveryDetails.DeviceConnectionParams.LoginPassword = oldDiscoveryDetails.DeviceConnectionParams.LoginPassword;
        }

        // An edit is done as delete-then-add. The old job is removed first, and the updated
        // details are stored as a new task.
        this._discoveryMngr.DeleteDiscoveryJobs(new List<string> { jobName });
        string login = RequestUserService.GetUserLogin(this.HttpContext.User);
        // The new task's name comes from AddDiscoveryTask and may differ from jobName, so it is
        // returned to the client.
        string newJobName = this._discoveryMngr.AddDiscoveryTask(discoveryDetails, login);

        // The modify audit entry uses the label from the new details, not the label of the old
        // job.
        this._auditLogSessionManager.WriteEvent(
            login,
            AuditEventType.IPDiscoveryModifyDiscoverySettings,
            AuditOutcome.Success,
            discoveryDetails.Label);

        // The body is the job name the client must use from now on.
        return new OkObjectResult(newJobName);
    }

    /// <summary>
    /// Gets details on discovery tasks by a job name
    /// </summary>
    /// <param name="jobName">Job name</param>
    /// <returns>Discovery details</returns>
    [HttpGet]
    [Route("view/{jobName}")]
    [Produces(typeof(DiscoveryDetails))]
    [Versions(versions: new[] { "v0.9" })]
    public async Task<IActionResult> GetDiscoveryTask(string jobName)
    {
        // Empty or null names are rejected before any lookup.
        if (string.IsNullOrEmpty(jobName))
        {
            this._logger.LogWarning($"GetDiscoveryTask(): Invalid job name");
            return new BadRequestObjectResult("Job Name can't be empty");
        }

        // A missing job is returned as a 200 with a null body, not as 404 as UpdateDiscoveryTask
        // does.
        DiscoveryDetails discoveryDetails = await this._discoveryMngr.GetDiscoveryJob(jobName);
        if (null != discoveryDetails)
        {
            // All four passwords are blanked before the details leave the service. Clients
            // therefore never read stored secrets and must set the IsNewPasswordSet flags to
            // change them.
            discoveryDetails.DeviceConnectionParams.LoginPassword = string.Empty;
            discoveryDetails.DeviceConnectionParams.SnmpV3Password = string.Empty;
            discoveryDetails.DeviceConnectionParams.SnmpV3PrivacyPassword = string.Empty;
            discoveryDetails.DeviceConnectionParams.CommandCenterPassword = string.Empty;
        }

        return new OkObjectResult(discoveryDetails);
    }

    /// <summary>
    /// Gets the list of discovery tasks
    /// </summary>
    /// <returns>Scheduled discovery tasks</returns>
    [HttpGet]
    [Route("view-scheduled")]
    [Produces(typeof(IEnumerable<DiscoveryBaseInfo>))]
    [Versions(versions: new[] { "v0.9" })]
    public async Task<IActionResult> GetSheduledDiscoveryTasks()
    {
        // Returns every scheduled discovery task's base info exactly as the manager provides it.
        return new OkObjectResult(await this._discoveryMngr.GetDiscoveryScheduledTasks());
    }

    /// <summary>
    /// Discover devices according to selected properties
    /// </summary>
    /// <param name="discoveryDetails">Discovery task details</param>
    /// <returns>Status code</returns>
    [HttpPost]
    [Route("discover")]
    [Produces(typeof(int))]
    [Versions(versions: new[] { "v0.9" })]
    [ScheduleAutomaticDiscoveryAccess(typeof(ScheduleAutomaticDiscoveryRequestAccessor))]
    public async Task<IActionResult> Discover([FromBody] DiscoveryDetails discoveryDetails)
    {
        // The custom access attribute runs before this action; the body is then checked like in
        // add and update.
        if (true != this.IsValidRequest(discoveryDetails, out IActionResult errorAction))
        {
            return errorAction;
        }

        // The default settings are loaded lazily and at most once: the first password block that
        // needs them fills this variable, and later blocks reuse it.
        DiscoveryDetails defaultSettings = null;
        if (discoveryDetails.DeviceConnectionParams.IsNewPasswordSet == null
            || false == discoveryDetails.DeviceConnectionParams.IsNewPasswordSet.IsNewCCRXPasswordSet)
        {
            if (null == defaultSettings)
            {
                // These defaults come from the manager, whereas AddDiscoveryTask reads them from
                // DefaultConfigurationHandler directly.
                defaultSettings = this._discoveryMngr.GetDefaultDiscoverySettings();
            }
            discoveryDetails.DeviceConnectionParams.CommandCenterPassword = defaultSettings.DeviceConnectionParams.CommandCenterPassword;
        }

        if (discoveryDetails.DeviceConnectionParams.IsNewPasswordSet == null
            || false == discoveryDetails.DeviceConnectionParams.IsNewPasswordSet.IsNewSnmpv3PasswordSet)
        {
            if (null == defaultSettings)
            {
                defaultSettings = this._discoveryMngr.GetDefaultDiscoverySettings();
            }
            // With IsNewPasswordSet null, all four blocks fall back, but
            // GetDefaultDiscoverySettings runs only once, in the first block.
            discoveryDetails.DeviceConnectionParams.SnmpV3Password = defaultSettings.DeviceConnectionParams.SnmpV3Password;
        }

        if (discoveryDetails.DeviceConnectionParams.IsNewPasswordSet == null
            || false == discoveryDetails.DeviceConnectionParams.IsNewPasswordSet.IsNewSnmpv3PrivacyPasswordSet)
        {
            if (null == defaultSettings)
            {
                defaultSettings = this._discoveryMngr.GetDefaultDiscoverySettings();
            }
            // The privacy password falls back to the same cached default object.
            discoveryDetails.DeviceConnectionParams.SnmpV3PrivacyPassword = defaultSettings.DeviceConnectionParams.SnmpV3PrivacyPassword;
        }

        if (discoveryDetails.DeviceConnectionParams.IsNewPasswordSet == null
           || false == discoveryDetails.DeviceConnectionParams.IsNewPasswordSet.IsNewLoginPasswordSet)
        {
            if (null == defaultSettings)
            {
                defaultSettings = this._discoveryMngr.GetDefaultDiscoverySettings();
            }
            // The login password falls back to the same cached default object.
            discoveryDetails.DeviceConnectionParams.LoginPassword = defaultSettings.DeviceConnectionParams.LoginPassword;
        }

        // A request without AutomaticDiscovery is an immediate one-off run, and only such runs are
        // checked against a discovery already in progress.
        if (discoveryDetails.AutomaticDiscovery == null)
        {
            // The manager reports -1 when no discovery task is active.
            int activeDiscoveryTaskId = this._discoveryMngr.GetActiveDiscoveryTaskId();
            if (activeDiscoveryTaskId != -1)
            {
                this._log.LogWarning($"Discover(): Active discovery task is found with ID = {activeDiscoveryTaskId}");
                // A running discovery blocks a new immediate one: the response is 409 Conflict
                // with the active task id as its body, so the client can follow that task instead.
                return new ObjectResult(activeDiscoveryTaskId) { StatusCode = (int)HttpStatusCode.Conflict };
            }
        }

        // HttpContext is read with a null-conditional operator here, unlike the other actions. The
        // task id returned by scheduling is the response body.
        int taskId = await this._discoveryMngr.ScheduleDiscovery(discoveryDetails, RequestUserService.GetUserLogin(this.HttpContext?.User));

        return new OkObjectResult(taskId);
    }

    /// <summary>
    /// Gets the number of discovered devices
    /// </summary>
    /// <param name="taskId">Discovery task ID</param>
    /// <returns>Number of discovered devices</returns>
    [HttpGet]
    [Route("discovered-devices/{taskId}")]
    [Produces(typeof(int?))]
    [Versions(versions: new[] { "v0.8" })]
    public async Task<IActionResult> GetDiscoveredDevices(int taskId)
    {
        // Only negative ids are rejected; 0 passes to the task manager lookup.
        if (taskId < 0)
        {
            this._logger.LogWarning($"GetDiscoveredDevices(): Invalid taskId");
            return new BadRequestObjectResult("Task Id should be greater than 0");
        }

        // The task manager's endpoint is looked up in the service registry on every call.
        string registryUrl = (await this._svcRegistry.GetService(ServiceName.TaskManager)).ServiceEndpoint.ToString();
        string getDetailsUrl = TaskRoutes.TaskRouteHelper(registryUrl, "tasks/{taskId}/details", taskId.ToString());
        // The task details hold the original scheduling request as a JSON string in
        // JsonDefinitions.
        TaskDetailsResult taskDetailsResult = await PostHelper.GetRequest<TaskDetailsResult>(getDetailsUrl);

        // Missing definitions, a JSON null, or an empty target list each return the same 500
        // message.
        if (string.IsNullOrEmpty(taskDetailsResult.TaskDetails.JsonDefinitions))
        {
            return new ObjectResult("Unable to retrieve task targets") { StatusCode = (int)HttpStatusCode.InternalServerError };
        }

        // The stored JSON is deserialized back into the ScheduleTaskRequest to recover the targets
        // the task scanned.
        var scheduledTaskRequest = JsonConvert.DeserializeObject<ScheduleTaskRequest>(taskDetailsResult.TaskDetails.JsonDefinitions);
        if (null == scheduledTaskRequest)
        {
            return new ObjectResult("Unable to retrieve task targets") { StatusCode = (int)HttpStatusCode.InternalServerError };
        }

        List<OperationTarget> targets = scheduledTaskRequest.Targets;
        if (targets == null || targets.Count <= 0)
        {
            return new ObjectResult("Unable to retrieve task targets") { StatusCode = (int)HttpStatusCode.InternalServerError };
        }

        // Only IP address targets are kept. For example, targets with two IP addresses and one
        // other type produce a list of two addresses.
        List<string> addresses = targets.Where(t => t.TargetType == TargetType.IpAddr).Select(t => t.Target).ToList();

        // The device store maps those addresses to known device ids; the false argument is passed
        // through as given.
        IEnumerable<string> discoveredDevices = IoC.Instance().Get<IDeviceDataAccess>().GetDeviceIds(addresses, false);

        // The count of matched device ids is returned, not the ids themselves.
        return new OkObjectResult(discoveredDevices.Count());
    }

    /// <summary>
    /// Gets the default discovery settings
    /// </summary>
    [HttpGet]
    [Route("settings")]
    [Produces(typeof(DiscoveryDetails))]
    [Versions(versions: new[] { "v0.8" })]
    public IActionResult GetDiscoveryDefaultSettings()
    {
        // Any exception while loading the defaults becomes a 500 whose body includes the exception
        // message.
        try
        {
            // The false argument is passed to the handler here, while the add path calls the
            // overload without arguments.
            DiscoveryDetails discoveryDetails = DefaultConfigurationHandler.GetDefaultDiscoverySettings(false);
            if (null == discoveryDetails)
            {
                // A null result from the handler means the defaults were not loaded, and the
                // client gets a 500.
                return new ObjectResult("Discovery Default Settings were not loaded") 
                { 
                    StatusCode = (int)HttpStatusCode.InternalServerError 
                };
            }

            // Returns the full default DiscoveryDetails object as the body.
            return new OkObjectResult(discoveryDetails);
        }
        catch (Exception exc)
        {
            return new ObjectResult($"ERROR: GetDiscoveryDefaultSettings - {exc.Message}")
            {
                StatusCode = (int)HttpStatusCode.InternalServerError
            };
        }
    }

    /// <summary>
    /// Aborts discovery
    /// </summary>
    /// <param name="taskId">Discovery task ID</param>
    [HttpGet]
    [Route("cancel/{taskId}")]
    [Versions(versions: new[] { "v0.8" })]
    public async Task<IActionResult> CancelDiscovery(int taskId)
    {
        // Cancellation goes directly to the task manager rather than through the discovery
        // manager.
        string registryUrl = (await this._svcRegistry.GetService(ServiceName.TaskManager)).ServiceEndpoint.ToString();
        string requestUrl = TaskRoutes.TaskRouteHelper(registryUrl, "tasks/cancel");
        // The task manager's cancel route takes a list of ids; here it holds just this one task.
        var cancelTasksRequest = new TaskIdsRequest { TaskIds = new int[] { taskId } };
        // The post's result is not checked before OkResult is returned, so a 200 does not confirm
        // the task was cancelled.
        PostHelper.PostRequest(requestUrl, cancelTasksRequest);
        return new OkResult();
    }

    /// <summary>
    /// Returns id of the currently active tasks
    /// </summary>
    /// <returns>Currently active discovery task Id</returns>
    [HttpGet]
    [Route("active-discovery-task-id")]
    [Versions(versions: new[] { "v1.0" })]
    public IActionResult GetActiveDiscoveryTaskId()
    {
        // The manager's value is returned as is, including -1 when no discovery is running.
        int taskId = this._discoveryMngr.GetActiveDiscoveryTaskId();

        this._log.LogDebug($"GetActiveDiscoveryTaskId(): Active discovery task ID = {taskId}");

        return new OkObjectResult(taskId);
    }

    /// <summary>
    /// Checks whether scheduled discovery is set up on the server
    /// </summary>
    /// <returns>True - if any discovery tasks are scheduled, otherwise - false</returns>
    [HttpGet]
    [Route("is_any_task_scheduled")]
    [Versions(versions: new[] { "v0.9" })]
    public async Task<IActionResult> IsAnyTaskScheduled()
    {
        // The result is reduced to a boolean: a count above zero means at least one scheduled
        // discovery exists.
        int scheduledTaskCount = await this._discoveryMngr.GetScheduledDiscoveryTasksCount();

        this._log.LogDebug($"IsAnyTaskScheduled(): {scheduledTaskCount} scheduled discovery tasks has been found");

        return new OkObjectResult(scheduledTaskCount > 0);
    }

    // Verifies the validity of the request
    private bool IsValidRequest(DiscoveryDetails discoveryDetails, out IActionResult result)
    {
        // result is set to null first so the out parameter is assigned on the success path too.
        result = null;

        // The checks run in order, and the first failure sets result and returns false, so the
        // client sees one error at a time.
        if (null == discoveryDetails)
        {
            this._log.LogWarning("Discover: discoveryDetails is null");
            result = new BadRequestObjectResult("discoveryDetails is null");
            return false;
        }

        // At least one of the four discovery methods must be present; several may be given
        // together.
        if (null == discoveryDetails.ByLocalNetwork &&
            null == discoveryDetails.ByAddresses &&
            null == discoveryDetails.ByRangesAddresses &&
            null == discoveryDetails.ByImportingAddresses)
        {
            this._log.LogWarning("Discover: Method should be selected");
            result = new BadRequestObjectResult("Discovery Method should be selected");
            return false;
        }

        // A local network scan must enable IPv4, IPv6 or both.
        if (null != discoveryDetails.ByLocalNetwork &&
            false == discoveryDetails.ByLocalNetwork.UseIPv4 &&
            false == discoveryDetails.ByLocalNetwork.UseIPv6)
        {
            result = new BadRequestObjectResult("By Local Network: At least one should be selected: IPv4, IPv6");
            return false;
        }

        // Each list-based method that is present must contain at least one entry; a null list and
        // an empty list get the same error.
        if (null != discoveryDetails.ByAddresses)
        {
            if (null == discoveryDetails.ByAddresses.Addresses
                || false == discoveryDetails.ByAddresses.Addresses.Any())
            {
                result = new BadRequestObjectResult("Addresses collection is empty");
                return false;
            }
        }

        if (null != discoveryDetails.ByRangesAddresses)
        {
            if (null == discoveryDetails.ByRangesAddresses.RangesAddresses
                || false == discoveryDetails.ByRangesAddresses.RangesAddresses.Any())
            {
                result = new BadRequestObjectResult("Ranges addresses collection is empty");
                return false;
            }
        }

        if (null != discoveryDetails.ByImportingAddresses)
        {
            if (null == discoveryDetails.ByImportingAddresses.Addresses
                || false == discoveryDetails.ByImportingAddresses.Addresses.Any())
            {
                result = new BadRequestObjectResult("Addresses collection is empty");
                return false;
            }
        }

        // The connection parameters must be present, because every caller dereferences them right
        // after this check.
        if (null == discoveryDetails.DeviceConnectionParams)
        {
            result = new BadRequestObjectResult("Connection parameters are empty");
            return false;
        }

        // At least one SNMP mode, v1/v2 or v3, must be enabled.
        if (false == discoveryDetails.DeviceConnectionParams.IsUseSnmpv1v2 &&
            false == discoveryDetails.DeviceConnectionParams.IsUseSnmpv3)
        {
            result = new BadRequestObjectResult("Connection parameters are invalid");
            return false;
        }

        // IsValidData on the connection parameters performs the final field-level check.
        if (false == discoveryDetails.DeviceConnectionParams.IsValidData())
        {
            result = new BadRequestObjectResult("Connection parameters are not valid");
            return false;
        }

        if (null != discoveryDetails.AutomaticDiscovery)
        {
            // Requesting discovery on network configuration updates returns 501 Not Implemented
            // rather than 400.
            if (discoveryDetails.AutomaticDiscovery.OnUpdatesToNetworkConfig)
            {
                result = new ObjectResult("'On updates to network configuration' option is not implemented.") { StatusCode = StatusCodes.Status501NotImplemented };
                return false;
            }
            else if (false == discoveryDetails.AutomaticDiscovery.OnUpdatesToNetworkConfig
                && (null == discoveryDetails.AutomaticDiscovery.Schedule
                    || string.IsNullOrEmpty(discoveryDetails.AutomaticDiscovery.Schedule.Time)))
            {
                result = new BadRequestObjectResult("Specify options for automatic discovery");
                return false;
            }
        }

        // Reaching this line means every check passed; result stays null.
        return true;
    }
}
