/*
 * Exposes HTTP endpoints that turn device registration and unregistration requests into scheduled
 * tasks. A request targets either an explicit list of device ids or a view id. Each action passes
 * the registration settings through the injected service's FillPasswords. When ModifyTask is set,
 * it converts the request into a ScheduleTaskRequest and edits the existing task. Otherwise it
 * creates a new task through one of two private CreateTask overloads. Two further endpoints
 * convert a DirectRegistrationConfiguration into the serialized Operation list used for editing,
 * and back. Exceptions thrown inside the register and unregister try blocks are logged at debug
 * level and answered with a generic 400.
 */
using VELRITIX.Worker.DeviceRegistration.Controllers;
using VELRITIX.Worker.DeviceRegistration.Services.Abstract;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using System.Threading.Tasks;
using VELRITIX.Service.DeviceRegistration.Services.Abstract;
using OBROVIK.Utility.DomainModel.Users.Enums;
using OBROVIK.Utility.AuditLogCore.Factory.Abstract;
using OBROVIK.Utility.Common.Authentication;
using OBROVIK.Utility.Common.Filters;
using OBROVIK.Utility.DomainModel;
using OBROVIK.Utility.DomainModel.AspNetCore.Mvc;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.FeatureSupport.Abstract;
using OBROVIK.Worker.Base.RequestProcessing.Abstract;
using Microsoft.AspNetCore.Authorization;
using VELRITIX.Utility.DomainModel.RegisterDevice;
using System.Linq;
using OBROVIK.Utility.DomainModel.TaskManager;
using Newtonsoft.Json;
using System.Collections.Generic;
using VELRITIX.Utility.FeatureSupport.PropertyAccessor.DeviceRegistration;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.FeatureSupport.AccessAttribute;
using OBROVIK.Utility.Ioc;
using VELRITIX.Service.View.Services;
using ProxySettings = VELRITIX.Utility.DomainModel.RegisterDevice.Proxy;

namespace VELRITIX.Service.DeviceRegistration.Controllers
{
    /// <summary>
    /// Authorize and RoleAuthorization with UserRoles.UserRead sit on the class, so every action
    /// below requires an authenticated caller with that role, in addition to the task access
    /// attributes each action adds.
    /// </summary>
    [Authorize]
    [ApplicationRoute(typeof(DeviceRegistrationServiceDescriptor))]
    [UnhandledExceptionFilter(typeof(DeviceRegistrationController))]
    [RoleAuthorization(UserRoles.UserRead)]
    public class DeviceRegistrationController : DeviceRegistrationWorkerController<DeviceRegistrationController>
    {
        /// <summary>
        /// Service that fills passwords, converts requests into schedule task requests, and creates
        /// or edits the tasks; all actions here go through it.
        /// </summary>
        private readonly IDeviceRegistrationService deviceRegistrationService;

        /// <summary>
        /// The worker service and audit log manager are passed only to the base controller; this
        /// class keeps just the registration service for its own actions.
        /// </summary>
        public DeviceRegistrationController(
            IRequestContainer requestContainer,
            ILogger<DeviceRegistrationController> logger,
            IDeviceRegistrationService deviceRegistrationService,
            IDeviceRegistrationWorkerService deviceRegistrationWorkerService,
            IAuditLogManager _auditLogManager)
            : base(requestContainer, logger, deviceRegistrationWorkerService, _auditLogManager)
        {
            this.deviceRegistrationService = deviceRegistrationService;
        }

        /// <summary>
        /// Creates tasks for registering devices.
        /// </summary>
        /// <param name="deviceIds">The array of device unique IDs in the system.</param>
        /// <returns>200 OK with operation id or 400 Bad Request with a message, 403 Forbidden.</returns>
        [HttpPost]
        [Route("register-device")]
        [Produces(typeof(int))]
        [Versions("v0.9", "v1.0")]
        [CreateScheduledTaskAccess(typeof(ScheduleTaskDeviceRegistrationRequestScheduleAccessor))]
        [CreateTriggeredTaskAccess(typeof(ScheduleTaskDeviceRegistrationRequestScheduleAccessor))]
        public async Task<IActionResult> RegisterDevice(string[] deviceIds, [FromBody] ScheduleTaskDeviceRegistrationRequest request)
        {
            // These checks run before the try block, so a rejected request returns its specific
            // message rather than the generic failure text.
            if (deviceIds is null)
            {
                return new BadRequestObjectResult("deviceIds is null");
            }
            if (request is null)
            {
                return new BadRequestObjectResult("request is null");
            }
            if (request.RegistrationSettings is null) {
                return new BadRequestObjectResult("RegistrationSettings is null");
            }
            // The type pattern is false when Proxy is null, so the port range check applies only
            // when proxy settings are supplied; for example, port 70000 returns 400, while 0 and
            // 65535 are both accepted.
            if (request.RegistrationSettings.Proxy is ProxySettings _proxySettings) {
                if (_proxySettings.Port < 0 || _proxySettings.Port > 65535)
                {
                    return new BadRequestObjectResult("Port must be within 0 and 65535");
                }
            }

            try
            {
                // Called before the branch, so both the modify path and the create path receive
                // the settings after FillPasswords has run for this task id.
                deviceRegistrationService.FillPasswords(request.TaskId, request.RegistrationSettings, OperationType.DeviceRegistration);

                if (request.ModifyTask)
                {
                    // Convert builds the ScheduleTaskRequest from the request, the device ids and
                    // the caller's login, which ModifyTask then sends to the existing task.
                    var _scheduleTaskRequest = deviceRegistrationService.Convert(request, deviceIds, TaskType.RegisterDevices, OperationType.DeviceRegistration, RequestUserService.GetUserLogin(HttpContext.User));
                    return await ModifyTask(_scheduleTaskRequest, request.TaskId);

                }
                {
                    // This bare block is reached only when ModifyTask is false, because the if
                    // branch above always returns.
                    return await CreateTask(request, deviceIds, OperationType.DeviceRegistration);
                }
            }
            catch (System.Exception e)
            {
                // The exception message and stack trace go only to the debug log; the client
                // receives a fixed 400 text. Failures from the awaited ModifyTask or CreateTask
                // calls also land here, because they are awaited inside the try.
                logger.LogDebug($"Register Device was failed. Exception:{e.Message}, {e.StackTrace}");
                return new BadRequestObjectResult("Register device was failed");
            }
        }

        /// <summary>
        /// Creates tasks for registering devices.
        /// </summary>
        /// <param name="viewId">The id of the view.</param>
        /// <returns>200 OK with operation id or 400 Bad Request with a message, 403 Forbidden.</returns>
        [HttpPost]
        [Route("register-device/{viewId}")]
        [Produces(typeof(int))]
        [Versions("v0.9", "v1.0")]
        [CreateScheduledTaskAccess(typeof(ScheduleTaskDeviceRegistrationRequestScheduleAccessor))]
        [CreateTriggeredTaskAccess(typeof(ScheduleTaskDeviceRegistrationRequestScheduleAccessor))]
        public async Task<IActionResult> RegisterDevice(int viewId, [FromBody] ScheduleTaskDeviceRegistrationRequest request)
        {
            // This overload addresses every device of a view through viewId and calls the
            // int-taking overloads of Convert and CreateTask. It performs none of the null or port
            // checks of the id-list overload.
            try
            {
                deviceRegistrationService.FillPasswords(request.TaskId, request.RegistrationSettings, OperationType.DeviceRegistration);

                if (request.ModifyTask)
                {
                    var _scheduleTaskRequest = deviceRegistrationService.Convert(request, viewId, TaskType.RegisterDevices, OperationType.DeviceRegistration, RequestUserService.GetUserLogin(HttpContext.User));
                    return await ModifyTask(_scheduleTaskRequest, request.TaskId);

                }
                {
                    // As above, this block runs only when ModifyTask is false.
                    return await CreateTask(request, viewId, OperationType.DeviceRegistration);
                }
            }
            catch (System.Exception e)
            {
                logger.LogDebug($"Register devices by view id was failed. Exception:{e.Message}, {e.StackTrace}");
                return new BadRequestObjectResult("Register device was failed");
            }
        }

        /// <summary>
        /// Creates tasks for unregistering devices.
        /// </summary>
        /// <param name="deviceIds">The array of device unique IDs in the system.</param>
        /// <returns>200 OK with operation id or 400 Bad Request with a message, 403 Forbidden.</returns>
        [HttpPost]
        [Route("unregister-device")]
        [Produces(typeof(int))]
        [Versions("v0.9", "v1.0")]
        [CreateScheduledTaskAccess(typeof(ScheduleTaskDeviceRegistrationRequestScheduleAccessor))]
        [CreateTriggeredTaskAccess(typeof(ScheduleTaskDeviceRegistrationRequestScheduleAccessor))]
        public async Task<IActionResult> UnregisterDevice(string[] deviceIds, [FromBody] ScheduleTaskDeviceRegistrationRequest request)
        {
            try
            {
                // Here the argument checks sit inside the try, so an exception raised while
                // checking is also turned into the generic 400.
                if (deviceIds is null)
                {
                    return new BadRequestObjectResult("deviceIds is null");
                }
                if (request is null)
                {
                    return new BadRequestObjectResult("request is null");
                }
                if (request.RegistrationSettings is null)
                {
                    return new BadRequestObjectResult("RegistrationSettings is null");
                }
                
                // For unregistration, FillPasswords runs only on the modify path; CreateTask below
                // receives the settings exactly as sent.
                if (request.ModifyTask)
                {
                    deviceRegistrationService.FillPasswords(request.TaskId, request.RegistrationSettings, OperationType.DeviceUnregistration);
                    var _scheduleTaskRequest = deviceRegistrationService.Convert (request, deviceIds, TaskType.RegisterDevices, OperationType.DeviceUnregistration, RequestUserService.GetUserLogin(HttpContext.User));
                    return await ModifyTask (_scheduleTaskRequest, request.TaskId);
                } else
                {
                    return await CreateTask(request, deviceIds, OperationType.DeviceUnregistration);
                }
            }
            catch (System.Exception e)
            {
                logger.LogDebug($"Unregister device was failed. Exception:{e.Message}, {e.StackTrace}");
                return new BadRequestObjectResult("Unregister device was failed");
            }
        }

        /// <summary>
        /// Creates tasks for unregistering devices.
        /// </summary>
        /// <param name="viewId">The id of the view.</param>
        /// <returns>200 OK with operation id or 400 Bad Request with a message, 403 Forbidden.</returns>
        [HttpPost]
        [Route("unregister-device/{viewId}")]
        [Produces(typeof(int))]
        [Versions("v0.9", "v1.0")]
        [CreateScheduledTaskAccess(typeof(ScheduleTaskDeviceRegistrationRequestScheduleAccessor))]
        [CreateTriggeredTaskAccess(typeof(ScheduleTaskDeviceRegistrationRequestScheduleAccessor))]
        public async Task<IActionResult> UnregisterDevice(int viewId, [FromBody] ScheduleTaskDeviceRegistrationRequest request)
        {
            IoC.Instance().Get<IViewService>().GetViewDeviceIds(viewId);

            try
            {
                // Same flow as the id-list unregister action, but it targets the view through its
                // id. FillPasswords runs only when an existing task is modified.
                if (request.ModifyTask)
                {
                    deviceRegistrationService.FillPasswords(request.TaskId, request.RegistrationSettings, OperationType.DeviceUnregistration);
                    var _scheduleTaskRequest = deviceRegistrationService.Convert(request, viewId, TaskType.RegisterDevices, OperationType.DeviceUnregistration, RequestUserService.GetUserLogin(HttpContext.User));
                    return await ModifyTask(_scheduleTaskRequest, request.TaskId);
                }
                {
                    return await CreateTask(request, viewId, OperationType.DeviceUnregistration);
                }
            }
            catch (System.Exception e)
            {
                logger.LogDebug($"Unregister devices by view id was failed. Exception:{e.Message}, {e.StackTrace}");
                return new BadRequestObjectResult("Unregister device was failed");
            }
        }

        
        /// <summary>
        /// Gets the list of unregistration and registration operations for editing.
        /// </summary>
        /// <param name="taskId">The task Id in the system.</param>
        /// <param name="configuration">The configuration for registration/unregistration.</param>
        /// <returns>200 OK with list of operation, 403 Forbidden.</returns>
        [HttpPost]
        [Route("operations/{taskId}")]
        [Produces(typeof(List<Operation>))]
        [Versions("v0.9")]
        public async Task<IActionResult> GetOperations(int taskId, [FromBody] DirectRegistrationConfiguration configuration)
        {
            // IsRegistration selects the operation type, and that type is also passed to
            // FillPasswords.
            var _operationType = configuration.IsRegistration?OperationType.DeviceRegistration: OperationType.DeviceUnregistration;
            // The settings go through FillPasswords for this task and then the static
            // EncryptPasswords before serialization, so the Parameters string reflects both steps.
            deviceRegistrationService.FillPasswords(taskId, configuration.RegistrationSettings, _operationType);
            Services.DeviceRegistrationService.EncryptPasswords(configuration.RegistrationSettings);
            
            // The whole RegistrationSettings object becomes the JSON Parameters of a single
            // Operation. GetModel reverses this by deserializing Parameters into
            // RegisterDevicesInfo.
            Operation _operation = new Operation ()
            {
            	Type = _operationType,
                Parameters = JsonConvert.SerializeObject(configuration.RegistrationSettings)
            };
            // A one-element list is always returned with 200; nothing here fails on a valid
            // configuration.
            return new OkObjectResult (new List<Operation> () { _operation });
        }

        /// <summary>
        /// Gets the model for direct registrartion.
        /// </summary>
        /// <param name="operations">The list of registration operations in the system.</param>
        /// <returns>200 OK with the registration model, 403 Forbidden.</returns>
        [HttpPost]
        [Route("model")]
        [Produces(typeof(DirectRegistrationConfiguration))]
        [Versions("v0.9")]
        public async Task<IActionResult> GetModel([FromBody] IEnumerable<Operation> operations)
        {
            // Only the first operation of either registration type is used; any later ones are
            // ignored. A null operations argument makes FirstOrDefault throw, since this action
            // has no try block.
            var _operation = operations.FirstOrDefault(e => e.Type == OperationType.DeviceUnregistration || e.Type == OperationType.DeviceRegistration);
            if (_operation is null)
            {
                // When no matching operation exists, the error is logged but the response is still
                // 200 with a null body.
                logger.LogError ("Operations is equals to null");
                return new OkObjectResult(null);
            }
            var _encrypter = EncryptWithRijndaelAlgorithm.Instance;
            // Parameters is expected to hold the JSON that GetOperations produced from
            // RegistrationSettings.
            RegisterDevicesInfo _registerDevicesModel = JsonConvert.DeserializeObject<RegisterDevicesInfo>(_operation.Parameters);
            // The passwords are cleared before the model is returned, so this response never
            // carries password values. The proxy password is cleared only when a proxy is present.
            _registerDevicesModel.Password = string.Empty;
            if (_registerDevicesModel.Proxy is ProxySettings _proxySettings) {
                _proxySettings.Password = string.Empty;
            }
            // IsRegistration is rebuilt from the operation type. Any type other than
            // DeviceRegistration that passed the filter (that is, DeviceUnregistration) yields
            // false.
            DirectRegistrationConfiguration _model = new DirectRegistrationConfiguration() {
                IsRegistration = _operation.Type == OperationType.DeviceRegistration,
                RegistrationSettings = _registerDevicesModel
            };
            return new OkObjectResult(_model);
        }

        /// <summary>
        /// Creates a new task for the listed device ids under the caller's login.
        /// TaskType.RegisterDevices is used for both registration and unregistration; operationType
        /// tells them apart.
        /// </summary>
        private async Task<IActionResult> CreateTask(ScheduleTaskDeviceRegistrationRequest request, string[] deviceIds, OperationType operationType)
        {
            var _taskId = await deviceRegistrationService.CreateTask(operationType, TaskType.RegisterDevices, request, deviceIds, RequestUserService.GetUserLogin(HttpContext.User));
            // A null task id from the service becomes a 500 with a fixed message. Otherwise the id
            // is returned in an ObjectResult without an explicit status code.
            if (!_taskId.HasValue)
                return new ObjectResult("Create Task failed") { StatusCode = 500 };

            logger.LogDebug("SendNewTaskRequest. taskId - {0}", _taskId);
            return new ObjectResult(_taskId);
        }

        /// <summary>
        /// View-based twin of the overload above: it passes viewId to the service instead of device
        /// ids and handles the result the same way.
        /// </summary>
        private async Task<IActionResult> CreateTask(ScheduleTaskDeviceRegistrationRequest request, int viewId, OperationType operationType)
        {
            var _taskId = await deviceRegistrationService.CreateTask(operationType, TaskType.RegisterDevices, request, viewId, RequestUserService.GetUserLogin(HttpContext.User));
            if (!_taskId.HasValue)
                return new ObjectResult("Create Task failed") { StatusCode = 500 };

            logger.LogDebug("SendNewTaskRequest. taskId - {0}", _taskId);
            return new ObjectResult(_taskId);
        }

        private async Task<IActionResult> ModifyTask(ScheduleTaskRequest request, int taskId)
        {
            // Zero or negative task ids are rejected with 400 and a warning log before any service
            // call.
            if(taskId <= 0)
            {
                string _message = "Modify Task Register Device. TaskId is 0";
                logger.LogWarning(_message);
                return new BadRequestObjectResult(_message);
            }

            // CreatedBy is overwritten with the current caller's login, whatever value Convert
            // placed there.
            request.CreatedBy = RequestUserService.GetUserLogin(HttpContext.User);
            // The service either edits or resubmits the task identified by taskId using the
            // converted request. The returned id is sent back to the client and may differ from
            // taskId.
            int _taskId = await deviceRegistrationService.EditOrResubmitSetDeviceSettingsTask(taskId, request);

            int? _result = _taskId;
            logger.LogDebug("Modify Task Register Device. taskId - {0}", _result);
            return new ObjectResult(_result);
        }
    }
}
