/*
 * Exposes HTTP endpoints, limited to administrators, for reading and changing a device's remote
 * services settings. Device-scoped actions check the route ID first. They then either create a get
 * or set task through IRemoteServicesSettingsService and return its integer ID, or read stored
 * settings and constraints directly. Import and export convert between a
 * DeviceRemoteServicesSettings model and an XML template file. GetOperations and GetModel are
 * inverses: one wraps settings as a single SetRemoteServicesSettingsTask operation with JSON
 * parameters, and the other finds that operation and deserializes it back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using VELRITIX.AccessDevice.RemoteServicesSettingsController;
using VELRITIX.Service.Device.Filters.Attribute;
using VELRITIX.Service.RemoteServicesSettings.Activation;
using VELRITIX.Service.RemoteServicesSettings.Services.Abstract;
using VELRITIX.Utility.DomainModel.DeviceRemoteSettings;
using VELRITIX.Worker.RemoteServicesSettings.Controllers;
using VELRITIX.Worker.RemoteServicesSettings.Services.Abstract;
using OBROVIK.Utility.Common.Authentication;
using OBROVIK.Utility.Common.Filters;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.DomainModel.AspNetCore.Mvc;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.ServiceRegistry;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.Users.Enums;
using OBROVIK.Worker.Base.RequestProcessing.Abstract;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;

namespace VELRITIX.Service.RemoteServicesSettings.Controllers
{
    /// <summary>
    /// Routing comes from the descriptor's URI name. Every action needs an authenticated user in
    /// the Administrator role, and exceptions escaping an action go to the filter typed to this
    /// controller.
    /// </summary>
    [ApplicationRoute(typeof(RemoteServicesSettingsDescriptor))]
    [Authorize]
    [RoleAuthorization(UserRoles.Administrator)]
    [UnhandledExceptionFilter(typeof(RemoteServicesSettingsController))]
    public class RemoteServicesSettingsController : RemoteServicesSettingsWorkerController<RemoteServicesSettingsController>
    {
        /// <summary>
        /// This is separate from the worker service passed to the base class, and the actions below
        /// call only this one.
        /// </summary>
        private readonly IRemoteServicesSettingsService _remoteServicesSettingsService;

        public RemoteServicesSettingsController(IRequestContainer requestContainer,
                                                ILogger<RemoteServicesSettingsController> logger,
                                                IRemoteServicesSettingsService service,
                                                IRemoteServicesSettingsWorkerService workerService)
            : base(requestContainer, logger, workerService)
        {
            _remoteServicesSettingsService = service;
        }

        /// <summary>
        /// Refreshes remote services settings for device with specified ID.
        /// </summary>
        [HttpPost, Route("devices/{deviceId}/refresh-settings")]
        [Produces(typeof(int))]
        [Versions("v1.4")]
        [DeviceStatus("deviceId")]
        public async Task<IActionResult> RefreshRemoteServicesSettings([FromRoute] string deviceId)
        {
            // A null or empty route ID is rejected with 400 before any task is created.
            if (string.IsNullOrEmpty(deviceId))
            {
                logger.LogError("RefreshRemoteServicesSettings(): Provided device ID is empty");
                return new BadRequestObjectResult("Provided device ID is empty");
            }

            // Only the output of Hash() on the ID is logged, not the raw ID.
            logger.LogDebug("RefreshRemoteServicesSettings(): Device ID = " + deviceId.Hash());
            // The login of the authenticated caller is recorded as the task creator. The response
            // is the new task's integer ID; the settings themselves are not returned here.
            var taskId = await _remoteServicesSettingsService.CreateGetRemoteServicesSettingsTask(deviceId, HttpContext.User.GetUserLogin());
            return Ok(taskId);
        }

        /// <summary>
        /// Gets remote services settings for device with specified ID.
        /// </summary>
        [HttpGet, Route("devices/{deviceId}/settings")]
        [Produces(typeof(DeviceRemoteServicesSettings))]
        [Versions("v1.4")]
        [DeviceStatus("deviceId")]
        public IActionResult GetRemoteServicesSettings([FromRoute] string deviceId)
        {
            if (string.IsNullOrEmpty(deviceId))
            {
                logger.LogWarning("RefreshRemoteServicesSettings(): Provided device ID is empty");
                return new BadRequestObjectResult("Provided device ID is empty");
            }

            logger.LogDebug("GetRemoteServicesSettings(): Device ID = " + deviceId.Hash());
            // Reads the stored settings without creating a task, and passes the result to Ok as it
            // is.
            var settings = _remoteServicesSettingsService.GetDeviceRemoteServicesSettings(deviceId);

            return Ok(settings);
        }

        /// <summary>
        /// Imports remote services settings from a template file.
        /// </summary>
        [HttpPost, Route("import-file")]
        [Produces(typeof(DeviceRemoteServicesSettings))]
        [Versions("v1.4")]
        public IActionResult ImportRemoteServicesSettings(IFormFile file)
        {
            // Only a missing file is rejected here; an unreadable or malformed file fails inside
            // the import and is caught below.
            if (file == null)
            {
                logger.LogError("ImportRemoteServicesSettings(): File is empty");
                return BadRequest("File is empty");
            }

            DeviceRemoteServicesSettings settings;
            try
            {
                settings = _remoteServicesSettingsService.ImportFromTemplateFile(file);
            }
            catch (Exception ex)
            {
                logger.LogError(ex, "ImportRemoteServicesSettings(): Exception occurred");
                // The exception goes to the log, but the client only ever gets the fixed string
                // "LBL_DEVICE_SETTINGS_INVALID_FILE", so every import failure looks the same to
                // the caller.
                return BadRequest("LBL_DEVICE_SETTINGS_INVALID_FILE");
            }

            return Ok(settings);
        }

        /// <summary>
        /// Exports remote services settings to a template file.
        /// </summary>
        [HttpPost, Route("export-file")]
        [Produces(typeof(FileStreamResult))]
        [Versions("v1.4")]
        public IActionResult ExportRemoteServicesSettings([FromBody] DeviceRemoteServicesSettings settings)
        {
            if (settings == null)
            {
                logger.LogError("ExportRemoteServicesSettings(): Settings are empty");
                return BadRequest("Settings are empty");
            }

            // FileStreamResult writes the service's stream to the response as text/xml and
            // disposes it afterwards. The download name carries no file extension.
            var fileStreamResult = new FileStreamResult(_remoteServicesSettingsService.ExportToTemplateFile(settings), "text/xml")
            {
                FileDownloadName = "RemoteServicesSettings"
            };
            return fileStreamResult;
        }

        /// <summary>
        /// Get operations that should be performed to synchronize settings on cloud and devixe. <para/>
        /// </summary>
        [HttpPost, Route("operations")]
        [Produces(typeof(List<Operation>))]
        [Versions("v1.4")]
        public IActionResult GetOperations([FromBody] DeviceRemoteServicesSettings settings)
        {
            if (settings == null)
            {
                logger.LogError("GetOperations(): Attempt to get operations for empty remote services settings");
                return new BadRequestObjectResult("Remote services settings cannot be null or empty");
            }

            string msg;
            // The validation rules live in IsValid, and its message becomes the 400 response body.
            if (!settings.IsValid(out msg))
            {
                return new BadRequestObjectResult(msg);
            }

            // The whole settings object becomes the JSON Parameters string of one set operation,
            // so valid settings always produce a one-element list.
            var operation = new Operation() { Type = OperationType.SetRemoteServicesSettingsTask, Parameters = JsonConvert.SerializeObject(settings) };
            var operations = new List<Operation> { operation };
            return Ok(operations);
        }

        /// <summary>
        /// Gets remote services settings model from operations. <para/>
        /// </summary>
        [HttpPost, Route("model")]
        [Produces(typeof(DeviceRemoteServicesSettings))]
        [Versions("v1.4")]
        public IActionResult GetModel([FromBody] IEnumerable<Operation> operations)
        {
            // Only the first SetRemoteServicesSettingsTask operation is used; later ones of that
            // type, and all operations of other types, are ignored.
            var operation = operations.FirstOrDefault(o => o.Type == OperationType.SetRemoteServicesSettingsTask);
            if (operation == null)
            {
                // A missing set operation is not an error here: Ok is called with null rather than
                // returning a 4xx status.
                return Ok(null);
            }
            // This mirrors GetOperations: Parameters must hold the JSON of a
            // DeviceRemoteServicesSettings, as written there and in SetSettings.
            var settings = JsonConvert.DeserializeObject<DeviceRemoteServicesSettings>(operation.Parameters);
            return Ok(settings);
        }

        /// <summary>
        /// Creates a task that sets remote services settings on device with specified ID. <para/>
        /// </summary>
        [HttpPost, Route("devices/{deviceId}/set-settings")]
        [Versions("v3.3")]
        [DeviceStatus("deviceId")]
        public async Task<IActionResult> SetSettings([FromRoute] string deviceId, [FromBody] DeviceRemoteServicesSettings settings)
        {
            if (string.IsNullOrEmpty(deviceId))
            {
                logger.LogError("RefreshRemoteServicesSettings(): Provided device ID is empty");
                return new BadRequestObjectResult("Provided device ID is empty");
            }

            if (settings == null)
            {
                logger.LogError("RefreshRemoteServicesSettings(): Provided settings is null");
                return new BadRequestObjectResult("Provided settings request is null");
            }

            // This has the same shape as in GetOperations: the full settings, TaskName included,
            // are serialized into one set operation.
            Operation operation = new Operation() { Type = OperationType.SetRemoteServicesSettingsTask, Parameters = JsonConvert.SerializeObject(settings) };

            // TaskName is also passed on its own as the task's name, next to the operation, and
            // the returned integer is the created task's ID.
            var taskId = await _remoteServicesSettingsService.CreateSetRemoteServicesSettingsTask(deviceId, HttpContext.User.GetUserLogin(), settings.TaskName, operation);

            return Ok(taskId);
        }

        /// <summary>
        /// Gets remote services settings constraints for device with specified ID.
        /// </summary>
        [HttpGet, Route("devices/{deviceId}/get-constraints")]
        [Versions("v3.3")]
        [DeviceStatus("deviceId")]
        public IActionResult GetConstraints([FromRoute] string deviceId)
        {
            RSSConstraints constraints;
            try
            {
                // Any exception from this lookup is reported to the client as an invalid device
                // ID, whatever its real cause.
                constraints = _remoteServicesSettingsService.GetConstraints(deviceId);
            }
            catch (Exception ex)
            {
                logger.LogError(ex, "GetConstraints(): Exception occurred");
                return BadRequest("LBL_TASK-PROGRESS-STEP_TASK-DETAILED-ERROR-STATUS_INVALIDDEVICEID");
            }

            // A null result, unlike an exception, is treated as settings not being supported and
            // is answered with "LBL_DEVICE_SETTINGS_NOT_SUPPORTED".
            if (constraints == null)
            {
                logger.LogError("GetConstraints(): Remote service settings not supported");
                return BadRequest("LBL_DEVICE_SETTINGS_NOT_SUPPORTED");
            }

            return Ok(constraints);
        }
    }
}
