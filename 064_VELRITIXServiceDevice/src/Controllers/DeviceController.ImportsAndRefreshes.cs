/*
 * Controller actions import device credentials and passwords, and create refresh, delete and
 * property-update tasks for devices. Most actions check their input, make one awaited call for an
 * import or a task, log what happened, and wrap the result in an ObjectResult. The refresh actions
 * share one pattern: start a Stopwatch, log the hashed device id, pass the caller's login and an
 * OperationType, then return the task id. DeleteDevices instead builds a schedule-task request
 * itself and sends it through a task manager client taken from the IoC container. Each action
 * stands alone, so no call order between them is required.
 */
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.RemoteServicesSettingsController.Interfaces;
using VELRITIX.Service.Device.Filters;
using VELRITIX.Service.Device.Filters.Attribute;
using VELRITIX.Service.Device.Filters.Attributes;
using VELRITIX.Utility.Common.Communications.Exceptions;
using VELRITIX.Utility.Common.Constants;
using VELRITIX.Utility.Common.Extensions;
using VELRITIX.Utility.Communication.Importer;
using VELRITIX.Utility.DomainModel.Common;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.Device.Enums;
using VELRITIX.Utility.DomainModel.Security;
using VELRITIX.Utility.DomainModel.Service;
using VELRITIX.Worker.Device;
using VELRITIX.Worker.Device.Controllers;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Primitives;
using OBROVIK.Utility.Common.Authentication;
using OBROVIK.Utility.Common.ConfigurationManagement;
using OBROVIK.Utility.Common.DispatcherQueue;
using OBROVIK.Utility.Common.Exceptions;
using OBROVIK.Utility.Common.Filters;
using OBROVIK.Utility.Common.FileStorage;
using OBROVIK.Utility.Common.Ioc;
using OBROVIK.Utility.Common.Logging;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.DomainModel;
using OBROVIK.Utility.DomainModel.AspNetCore.Mvc;
using OBROVIK.Utility.DomainModel.ImportFiles.CSV;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.DomainModel.Users.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics;
using System.Linq;
using System.Threading.Tasks;

namespace VELRITIX.Service.Device.Controllers
{
    public partial class DeviceController : DeviceWorkerController<DeviceController>
    {

        /// <summary>
        /// Imports administrator passwords from an earlier upload; any failure is logged and
        /// reported as a 400 with a label key rather than a 500.
        /// </summary>
        /// <response code="200">Updated</response>
        /// <response code="400">Some of parameters are not specified or invalid</response>
        [HttpPost, Route("devices/import-passwords")]
        [Produces(typeof(DeviceAuthSettingsUpdated))]
        [Versions("v3.2")]
        public async Task<IActionResult> ImportDeviceAdminPasswords([Required][FromBody] ImportRequest<int> importRequest)
        {

            // A null body returns the value-is-null label key before any import is attempted.
            if (importRequest == null)
                return BadRequest("LBL_DEVICE-SETTINGS-ERROR-VALUE_IS_NULL");

            try
            {
                // The awaited result is returned unchanged with status 200; an exception thrown
                // while awaiting also reaches the catch below.
                var result = await this.hc.SetPasswordsCSV(importRequest);
                return new ObjectResult(result);
            }
            catch (Exception ex)
            {
                // Message, stack trace and inner exception go into three separate error entries;
                // the inner exception is interpolated, so the entry ends empty when there is none.
                this.logger.LogError("ImportDeviceAdminPasswords() Exception Message: " + ex.Message);
                this.logger.LogError("ImportDeviceAdminPasswords() Exception Stack Trace: " + ex.StackTrace);
                this.logger.LogError($"ImportDeviceAdminPasswords() Exception Inner Exception: {ex.InnerException}");
                // Only the fixed label key is sent back, so the exception text stays in the log
                // and never reaches the caller.
                return new ObjectResult("LBL_IMPORT-PASSWORD-ERROR") { StatusCode = 400 };
            }
        }

        /// <summary>
        /// Validates and stores an uploaded credentials file; an empty or missing file, or a null
        /// result from the import, gives the same invalid-file label. It has no route or HTTP
        /// method of its own, so it is no action (as one it would answer every method on the
        /// controller's route and the API description could not be built).
        /// </summary>
        [NonAction]
        public async Task<IActionResult> ImportDeviceCredentials(IFormFile csvFile)
        {
            // A missing file and a zero-byte upload are both rejected before the file is passed
            // on.
            if (csvFile == null || csvFile.Length == 0)
                return BadRequest("LBL-DEVICE_USER-INVALID_FILE");

            var uploadedFileInfo = await this.hc.ImportAdminPasswords(csvFile);

            if (uploadedFileInfo == null)
                return BadRequest("LBL-DEVICE_USER-INVALID_FILE");

            return new ObjectResult(uploadedFileInfo);
        }

        /// <summary>
        /// RefreshAlerts creates a forced alerts polling task for one device and returns its id,
        /// which the Produces type allows to be null; deviceId is bound from the request body, not
        /// from the route segment of the same name.
        /// </summary>
        [HttpPost]
        [Route("devices/{deviceId}/alerts/refresh")]
        [Produces(typeof(int?))]
        [Versions("v0.8")]
        [DeviceStatus("deviceId", true, true, true)]
        public async Task<IActionResult> RefreshAlerts([FromBody] string deviceId)
        {
            // The stopwatch times only the work inside this action, and the elapsed time is logged
            // in seconds at debug level.
            var sw = new Stopwatch();
            sw.Start();
            // The device id reaches the log only in hashed form.
            logger.LogDebug("RefreshAlerts. DeviceId - {0}", LogProtector.Hash(deviceId));
            // The caller's login comes from the request principal; no exception is caught here, so
            // a failure propagates out of the action.
            var taskId = await hc.CreateDevicePropertiesPollingTask(deviceId, RequestUserService.GetUserLogin(HttpContext.User), OperationType.AlertsPollingForced);
            logger.LogDebug("RefreshAlerts. taskId - {0}", taskId);
            sw.Stop(); logger.LogDebug($"RefreshAlerts time={sw.Elapsed.TotalSeconds}");
            return new ObjectResult(taskId);
        }
        /// <summary>
        /// Create device certificates refresh task.
        /// </summary>
        /// <param name="deviceId">Device Id.</param>
        [HttpPost]
        [Route("devices/{deviceId}/certificates/refresh")]
        [Produces(typeof(int?))]
        [Versions("v0.8")]
        [DeviceStatus("deviceId", true)]
        [RoleAuthorizationAttribute(UserRoles.MODERATOR)]
        public async Task<IActionResult> RefreshCertificates([FromBody] string deviceId)
        {
            var sw = new Stopwatch();
            sw.Start();
            // The start time uses local time with milliseconds, so it can be matched against other
            // log entries.
            logger.LogDebug("RefreshCertificates. DeviceId - {0}, Start time - {1}", LogProtector.Hash(deviceId), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
            // taskId is declared before the try so it can be used after it; the failure path
            // returns before reading it.
            int? taskId = null;

            try
            {
                // Unlike the alert and counter refreshes, this uses CreateDevicePropertiesTask
                // with UpdateDeviceCertificates, and the attribute above limits the action to the
                // MODERATOR role.
                taskId = await hc.CreateDevicePropertiesTask(deviceId, RequestUserService.GetUserLogin(HttpContext.User), OperationType.UpdateDeviceCertificates);
            }
            catch (Exception ex)
            {
                // Each of the three entries repeats the hashed device id so they can be tied
                // together.
                this.logger.LogError("RefreshCertificates(): device ID = " + LogProtector.Hash(deviceId) + "; Exception Message: " + ex.Message);
                this.logger.LogError("RefreshCertificates(): device ID = " + LogProtector.Hash(deviceId) + "; Exception Stack Trace: " + ex.StackTrace);
                this.logger.LogError($"RefreshCertificates(): device ID = {LogProtector.Hash(deviceId)}; Exception Inner Exception: {ex.InnerException}");

                // A failure here is a 500 with a generic internal-error label, unlike the 400 used
                // by the password import.
                return new ObjectResult("str_lbl_InternalError") { StatusCode = 500 };
            }

            logger.LogDebug("RefreshCertificates. taskId - {0}", taskId);
            sw.Stop(); logger.LogDebug($"RefreshCertificates time={sw.Elapsed.TotalSeconds}");
            return new ObjectResult(taskId);
        }

        /// <summary>
        /// Create device counter polling task.
        /// </summary>
        /// <param name="deviceId">Device Id.</param>
        [HttpPost]
        [Route("devices/{deviceId}/counters/refresh")]
        [Produces(typeof(int?))]
        [Versions("v0.8")]
        [DeviceStatus("deviceId", true, true, true)]
        public async Task<IActionResult> RefreshCounters([FromBody] string deviceId)
        {
            var sw = new Stopwatch();
            sw.Start();
            // Start and finish times are both logged in addition to the stopwatch total.
            logger.LogDebug("RefreshCounters. DeviceId - {0}, Start time - {1}", LogProtector.Hash(deviceId), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
            // The same polling call as RefreshAlerts; only the OperationType differs.
            var taskId = await hc.CreateDevicePropertiesPollingTask(deviceId, RequestUserService.GetUserLogin(HttpContext.User), OperationType.CountersPollingForced);
            logger.LogDebug("RefreshCounters. taskId - {0}, Finish time - {1}", taskId, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
            sw.Stop(); logger.LogDebug($"RefreshCounters time={sw.Elapsed.TotalSeconds}");
            return new ObjectResult(taskId);
        }

        /// <summary>
        /// Create device polling task.
        /// </summary>
        /// <param name="refreshRequest">Refresh request.</param>
        /// <response code="200">The request is processed successfully</response>
        [HttpPost]
        [Route("devices/refresh")]
        [Produces(typeof(int?))]
        [Versions("v1.4")]
        public async Task<IActionResult> RefreshDevice([FromBody] RefreshDeviceRequest refreshRequest)
        {
            // A null body gets a plain-text message instead of a label key.
            if (refreshRequest == null)
                return BadRequest("Request cannot be empty");

            // With TargetType.Ip, TargetIds go through GetDeviceIdsForIps and its result is used;
            // any other target type takes TargetIds directly as device ids.
            var deviceIds = refreshRequest.TargetType == TargetType.Ip ? hc.GetDeviceIdsForIps(refreshRequest.TargetIds.ToList()) : refreshRequest.TargetIds;
            // The ids are joined with commas only for the debug line.
            logger.LogDebug("RefreshDevice. DeviceIds - " + string.Join(",", deviceIds?.Select(t => t)));
            // The whole id list and the requested categories go into one call, so a single task id
            // value is returned for all the devices.
            var taskId = await hc.CreateDevicePropertiesPollingTask(deviceIds, RequestUserService.GetUserLogin(HttpContext.User), refreshRequest.Categories);
            logger.LogDebug($"RefreshDevice. TaskId - {taskId}");
            return new ObjectResult(taskId);
        }

        /// <summary>
        /// Deletes devices: schedules one DeleteDevices task for the device list service, which
        /// removes them all; returns the task id.
        /// </summary>
        /// <param name="deviceIds">Device ids.</param>
        [HttpPost]
        [Route("devices/delete")]
        [Produces(typeof(int))]
        [Versions("v0.8")]
        [DeviceStatus("deviceIds")]
        [RoleAuthorization(UserRoles.Administrator)]
        public async Task<IActionResult> DeleteDevices([FromBody] List<string> deviceIds)
        {
            // The login is read once and used both in the delete parameters and as the task's
            // user.
            var user = RequestUserService.GetUserLogin(HttpContext.User);
            // The ids and the user are serialized to JSON with Newtonsoft.Json; this string is the
            // only place the devices are named.
            var parameters = Newtonsoft.Json.JsonConvert.SerializeObject(new VELRITIX.Utility.DomainModel.DeviceList.DeleteDeviceParams(deviceIds, user));
            // The task targets the System with no target ids, so the devices appear only in the
            // operation parameters, not as task targets.
            var request = OBROVIK.Utility.Common.Common.ScheduleTaskRequestHelper.CreateScheduleTaskRequest(
                new[] { OperationType.DeleteDevices }, TargetType.System, null, TaskType.MassOperationOnDevices, user, false);
            // The device list worker reads the ids from the operation's parameters.
            request.Operations.ForEach(operation => operation.Parameters = parameters);
            // The client is resolved from the IoC container on each call rather than injected; the
            // id returned by ScheduleTask is what the action sends back.
            var taskId = await OBROVIK.Utility.Ioc.IoC.Instance().Get<OBROVIK.Utility.Communication.Clients.Abstract.ITaskManagerClient>().ScheduleTask(request);
            logger.LogDebug($"DeleteDevices. TaskId - {taskId}");
            return new ObjectResult(taskId);
        }


        /// <summary>
        /// Creates set device properties task.
        /// </summary>
        /// <param name="setDevicePropertiesRequest">Request.</param>
        [HttpPost]
        [Versions("v1.7")]
        [Route("devices/general-properties")]
        [DeviceStatusFromObject("setDevicePropertiesRequest", true, true, true)]
        [RoleAuthorization(UserRoles.Administrator)]
        public async Task<IActionResult> SetDeviceProperties([FromBody] SetDevicePropertiesRequest setDevicePropertiesRequest)
        {
            // This runs before validation, so the null-conditional chain and the Enumerable.Empty
            // fallback stop a null request or null id list from throwing here.
            logger.LogDebug("SetDeviceProperties started. DeviceIds - {0}", string.Join(",", setDevicePropertiesRequest?.DeviceIds?.Select(t => t) ?? Enumerable.Empty<string>()));

            // A null request and one failing IsValidModel get the same message, which is also
            // logged as an error.
            if (setDevicePropertiesRequest == null || !setDevicePropertiesRequest.IsValidModel())
            {
                var errorMsg = "Invalid SetDevicePropertiesRequest request model";
                logger.LogError(errorMsg);
                return BadRequest(errorMsg);
            }
            // Connection settings are only checked and cleaned when ConnectionParams is present.
            if (setDevicePropertiesRequest.ConnectionParams != null)
            {
                //check for local agent devices
                if (hc.GetLocalAgentDevices(setDevicePropertiesRequest.DeviceIds).Any())
                {
                    var errorMsg = string.Format("SetDeviceProperties. Set connection settings request contains local agent ids - {0}", string.Join(",", setDevicePropertiesRequest.DeviceIds));
                    logger.LogError(errorMsg);
                    return BadRequest(errorMsg);
                }

                // Each password is kept only when IsNewPasswordSet exists and its matching flag is
                // true; otherwise it is set to null. For example, with only IsNewLoginPasswordSet
                // true, LoginPassword is the sole password left, and a null IsNewPasswordSet
                // clears all four.
                if (setDevicePropertiesRequest.ConnectionParams.IsNewPasswordSet == null || !setDevicePropertiesRequest.ConnectionParams.IsNewPasswordSet.IsNewCCRXPasswordSet)
                {
                    setDevicePropertiesRequest.ConnectionParams.CommandCenterPassword = null;
                }
                if (setDevicePropertiesRequest.ConnectionParams.IsNewPasswordSet == null || !setDevicePropertiesRequest.ConnectionParams.IsNewPasswordSet.IsNewLoginPasswordSet)
                {
                    setDevicePropertiesRequest.ConnectionParams.LoginPassword = null;
                }
                if (setDevicePropertiesRequest.ConnectionParams.IsNewPasswordSet == null || !setDevicePropertiesRequest.ConnectionParams.IsNewPasswordSet.IsNewSnmpv3PasswordSet)
                {
                    setDevicePropertiesRequest.ConnectionParams.SnmpV3Password = null;
                }
                if (setDevicePropertiesRequest.ConnectionParams.IsNewPasswordSet == null || !setDevicePropertiesRequest.ConnectionParams.IsNewPasswordSet.IsNewSnmpv3PrivacyPasswordSet)
                {
                    setDevicePropertiesRequest.ConnectionParams.SnmpV3PrivacyPassword = null;
                }
            }
            // The request is passed after this clearing, so the task gets the modified object,
            // with the device ids also passed as a separate argument.
            var taskId = await hc.CreateSetDevicePropertiesTask(setDevicePropertiesRequest.DeviceIds, RequestUserService.GetUserLogin(HttpContext.User), setDevicePropertiesRequest);

            // Unlike the other actions, this returns the task id with no catch, so a failure in
            // task creation propagates.
            logger.LogDebug("SetDeviceProperties finished. TaskId - {0}", taskId);
            return new ObjectResult(taskId);
        }
    }
}
