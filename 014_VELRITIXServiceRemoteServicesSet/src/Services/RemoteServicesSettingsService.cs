using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using VELRITIX.AccessDevice.RemoteServicesSettingsController;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Service.Device.Filters.ExtenstionService;
using VELRITIX.Service.RemoteServicesSettings.Services.Abstract;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.DeviceRemoteSettings;
using VELRITIX.Worker.RemoteServicesSettings.Helpers;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.Ioc;

namespace VELRITIX.Service.RemoteServicesSettings.Services
{
    /// <summary>
    /// Provides implementation of <see cref="IRemoteServicesSettingsService"/>
    /// </summary>
    public class RemoteServicesSettingsService : WorkerServiceExtension, IRemoteServicesSettingsService
    {
        /// <summary>
        /// Provides instance of <see cref="ILogger"/>
        /// </summary>
        private readonly Lazy<ILogger<RemoteServicesSettingsService>> _logger = IoC.Instance().GetLazy<ILogger<RemoteServicesSettingsService>>();

        /// <summary>
        /// Provides instance of <see cref="IDeviceRemoteServicesSettingsDataAccess"/>
        /// </summary>
        private readonly Lazy<IDeviceRemoteServicesSettingsDataAccess> _dataAccess = IoC.Instance().GetLazy<IDeviceRemoteServicesSettingsDataAccess>();

        /// <summary>
        /// Provides instance of <see cref="ITaskManagerClient"/>
        /// </summary>
        private readonly Lazy<ITaskManagerClient> _taskManagerClient = IoC.Instance().GetLazy<ITaskManagerClient>();

        /// <summary>
        /// Provides instance of <see cref="IMsteConverter"/>
        /// </summary>
        private readonly Lazy<IMsteConverter> _converter = IoC.Instance().GetLazy<IMsteConverter>();

        /// <summary>
        /// Creates GET remote services settings task
        /// </summary>
        /// <param name="deviceId">Device ID</param>
        /// <param name="createdByUserLogin">User login which executes the task</param>
        /// <returns>Task result as <see cref="Task{Int32}"/> type containing created task ID</returns>
        public async Task<int> CreateGetRemoteServicesSettingsTask(string deviceId, string createdByUserLogin)
        {
            // The task runs once, right away, with no retries, so a failed read is not repeated
            // unless a new task is created.
            var scheduleTaskRequet = new ScheduleTaskRequest
            {
                TaskName = OperationType.RequestDeviceRemoteServicesSettings.ToString(),
                Schedule = TaskTrigger.TriggerNow,
                TaskType = TaskType.OneTimeExecution,
                Targets = new List<OperationTarget>
                {
                    new OperationTarget
                    {
                        // Each task targets exactly one device, given by its ID.
                        Target = deviceId,
                        TargetType = TargetType.DEVICE
                    }
                },
                CreatedBy = createdByUserLogin,
                RetryInterval = 0,
                Retries = 0,
                Operations = new List<Operation>
                {
                    new Operation
                    {
                        // The operation type matches the task name, so the task and its single
                        // step are described the same way.
                        Type = OperationType.RequestDeviceRemoteServicesSettings
                    }
                }
            };

            // The returned ID is whatever the task manager assigns; this method keeps no record of
            // it beyond the debug log.
            var getTaskId = await _taskManagerClient.Value.ScheduleTask(scheduleTaskRequet);
            _logger.Value.LogDebug($"CreateGetRemoteServicesSettingsTask(): Created GET task ID = {getTaskId}");

            return getTaskId;
        }

        /// <summary>
        /// Creates SET remote services settings task
        /// </summary>
        /// <param name="deviceId">Device ID</param>
        /// <param name="createdByUserLogin">User login which executes the task</param>
        /// <param name="taskName">Name of the task, if no name is provided, the operation name will be used as task name</param>
        /// <param name="operation">Operation</param>
        /// <returns>Task result as <see cref="Task{Int32}"/> type containing created task ID</returns>
        public async Task<int> CreateSetRemoteServicesSettingsTask(string deviceId, string createdByUserLogin, string taskName, Operation operation)
        {
            // Unlike the GET task, this request is marked Persistent, and it carries the caller's
            // operation unchanged as its only operation.
            var scheduleTaskRequet = new ScheduleTaskRequest
            {
                TaskName = taskName ?? OperationType.SendDeviceRemoteServicesSettings.ToString(),
                Schedule = TaskTrigger.TriggerNow,
                TaskType = TaskType.OneTimeExecution,
                Targets = new List<OperationTarget>
                {
                    new OperationTarget
                    {
                        Target = deviceId,
                        TargetType = TargetType.DEVICE
                    }
                },
                CreatedBy = createdByUserLogin,
                RetryInterval = 0,
                Retries = 0,
                Persistent = true,
                Operations = new List<Operation>
                {
                    operation
                }
            };

            var setTaskId = await _taskManagerClient.Value.ScheduleTask(scheduleTaskRequet);
            _logger.Value.LogDebug($"CreateSetRemoteServicesSettingsTask(): Created SET task ID = {setTaskId}");

            return setTaskId;
        }

        /// <summary>
        /// Provides remote services settings for requested device
        /// </summary>
        /// <param name="deviceId">Device ID</param>
        /// <returns>Returns remote services settings if found, otherwise null</returns>
        public DeviceRemoteServicesSettings GetDeviceRemoteServicesSettings(string deviceId)
        {
            // A device with no stored settings yields null rather than an exception, and callers
            // must handle that.
            var settings = _dataAccess.Value.GetSettings(deviceId);

            if (settings == null)
            {
                // The device ID is hashed before logging so the raw ID is not written to the log.
                _logger.Value.LogWarning($"GetDeviceRemoteServicesSettings(): There are no saved remote services settings in DB for device {LogProtector.Hash(deviceId)}");
            }

            // Null is still returned after the warning; the warning only records the miss.
            return settings;

        }

        /// <summary>
        /// Imports remote services settings from file
        /// </summary>
        /// <param name="file">File containing remote services settings</param>
        /// <returns>Remote services settings</returns>
        public DeviceRemoteServicesSettings ImportFromTemplateFile(IFormFile file)
        {
            DeviceRemoteServicesSettings result = null;

            // The upload stream is closed when this block ends, so the converter must read
            // everything it needs before returning.
            using (Stream inputStream = file.OpenReadStream())
            {
                // Whatever the converter throws on a malformed file reaches the caller; nothing is
                // caught here.
                result = _converter.Value.ImportFromTemplateFile(inputStream);
            }

            return result;
        }

        /// <summary>
        /// Exports remote services settings to file
        /// </summary>
        /// <param name="settings">Remote services settings</param>
        /// <returns>File stream containing serialized as XML remote services settings</returns>
        public Stream ExportToTemplateFile(DeviceRemoteServicesSettings settings)
        {
            // The caller owns the returned stream and must dispose it.
            return _converter.Value.ExportToTemplateFile(settings);
        }

        /// <summary>
        /// Provides RSS constraints of VELRITIX device
        /// </summary>
        /// <param name="deviceId">Deivce ID</param>
        /// <returns>RSS constraints of VELRITIX device</returns>
        public RSSConstraints GetConstraints(string deviceId)
        {
            // The adaptor parameters for the device choose both the controller and the base model
            // used below.
            var addaptorParams = GetAddaptorsParams(deviceId);
            var controller = DeviceRemoteSettingsController.GetController(addaptorParams);

            // Constraints are looked up by the device's base model name, so devices sharing a base
            // model get the same allowed values; a device without one by its model name, as the
            // controller itself is chosen.
            return controller.GetConstraints(addaptorParams.BaseModelName ?? addaptorParams.ModelName);
        }
    }
}
