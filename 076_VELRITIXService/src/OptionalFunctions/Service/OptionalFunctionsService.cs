/*
 * Schedules optional-function work on devices through the task manager client and reads
 * optional-function data, either from stored device records through the data-access layer or live
 * from a single device's controller. Both task-creation methods build their request with
 * CreateScheduleTaskRequest, which makes an immediate request with one target per device and one
 * operation carrying the given type and any JSON parameters. The data access, task manager client
 * and logger are taken from the IoC container when an instance is constructed, so they must be
 * registered before the service is created.
 */
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Service.Device.Filters.ExtenstionService;
using VELRITIX.Service.OptionalFunctions.Service.Abstract;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.OptionalFunctionsController.Convertors;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.Device.Enum.OptionalFunctions;
using VELRITIX.Utility.DomainModel.Device.OptionalFunctions;
using VELRITIX.Utility.DomainModel.Service.ErrorsHandling;
using VELRITIX.Utility.DomainModel.Service.Parameters;
using VELRITIX.AccessDevice.DeviceController.Extensions;
using VELRITIX.Utility.DomainModel.Device.OptionalsFunctions;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.Ioc;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace VELRITIX.Service.OptionalFunctions.Service
{
    public sealed class OptionalFunctionsService : WorkerServiceExtension, IOptionalFunctionsService
    {
        #region Private Members

        private readonly IDeviceDataAccess _deviceDataAccess = IoC.Instance().Get<IDeviceDataAccess>();

        private readonly ITaskManagerClient _taskManagerClient = IoC.Instance().Get<ITaskManagerClient>();

        private readonly ILogger<OptionalFunctionsService> _logger = IoC.Instance().Get<ILogger<OptionalFunctionsService>>();

        #endregion

        #region Public Methods

        /// <summary>
        /// Builds a persistent request named taskName, with jsonParams as the single operation's
        /// parameters, and returns the task id that ScheduleTask reports.
        /// </summary>
        public async Task<int> CreateTask(IEnumerable<string> deviceIds, OperationType operationType, string createdBy, string taskName, string jsonParams, bool isPersistent)
        {
            return await _taskManagerClient.ScheduleTask(
                CreateScheduleTaskRequest(taskName, operationType, deviceIds, createdBy, true, jsonParams));
        }

        /// <summary>
        /// Schedules a one-off task with an empty name and no parameters. Device ids are hashed
        /// with LogProtector.Hash before they reach the debug log, so raw ids are not written
        /// there.
        /// </summary>
        public async Task<int> CreateTaskAsync(IEnumerable<string> deviceIds, OperationType operationType, string createdBy)
        {
            var logDevices = string.Join(",", deviceIds?.Select(LogProtector.Hash));
            _logger.LogDebug($"CreateTaskAsync({logDevices}");
            var taskId = await _taskManagerClient.ScheduleTask(
                CreateScheduleTaskRequest(string.Empty, operationType, deviceIds, createdBy, false));
            _logger.LogDebug($"CreateTaskAsync({logDevices}) returned \"{taskId}\"");
            return taskId;
        }

        /// <summary>
        /// Gets the option function for the list of devices.
        /// </summary>
        public IEnumerable<OptionalFunction> GetOptionalFunctions(IEnumerable<string> deviceIds)
        {
            return _deviceDataAccess.GetOptionalFunctions(deviceIds);
        }

        public Dictionary<string, OptionalFunction> GetOptionalFunctions(IEnumerable<string> deviceIds, OptionalFunctionType type)
        {
            return _deviceDataAccess.GetOptionalFunctions(deviceIds, type);
        }

        public IEnumerable<ActivationInfo> GetActivationInfo(IEnumerable<string> deviceIds, IEnumerable<OptionalFunctionType> applicationIds)
        {
            return _deviceDataAccess.GetOptionalFunctionsActivationInfo(deviceIds, applicationIds);
        }

        /// <summary>
        /// Answers from stored records rather than by asking the devices, unlike the single-device
        /// overload below.
        /// </summary>
        public IEnumerable<OptionalFunctionType> GetSupportedOptionalFunctions(IEnumerable<string> deviceIds)
        {
            // The HashSet drops repeats, so if three devices all have the same type stored, that
            // type is returned once, and the result says nothing about which device supports it.
            var response = new HashSet<OptionalFunctionType>();

            var options = _deviceDataAccess.GetOptionalFunctions(deviceIds);
            foreach (var opt in options)
            {
                response.Add(opt.Type);
            }
            _logger.LogDebug($"GetSupportedOptionalFunctions() returned {string.Join(",", response)}");

            return response;
        }

        /// <summary>
        /// Queries the device live through its controller instead of using stored records.
        /// </summary>
        public IEnumerable<OptionalFunctionType> GetSupportedOptionalFunctions(string deviceId)
        {
            DeviceAdaptorParams adaptorParams = GetAddaptorsParams(deviceId);
            var p = new AdaptorParams(adaptorParams);
            // GetVectorValue returns strings, and each one is turned into an OptionalFunctionType
            // by the converter's GetKey.
            var applications = DeviceController.GetController(adaptorParams).GetVectorValue(2147152, _logger);
            var response = new List<OptionalFunctionType>();
            var converter = new OptionKitTypeToStringConverter();
            // When the controller returns null, the result is an empty list rather than null.
            // Repeated strings are kept, so a type can appear more than once.
            if (applications != null)
            {
                foreach (string app in applications)
                {
                    OptionalFunctionType id = converter.GetKey(app);
                    response.Add(id);
                }
            }
            return response;
        }
        #endregion

        private ScheduleTaskRequest CreateScheduleTaskRequest(string taskName, OperationType operationType, IEnumerable<string> devices, string createdBy, bool isPersistent, string jsonParams = null)
        {
            // TaskType is always BodyDownload. The operation type the caller asked for is carried
            // only in the Operations list.
            ScheduleTaskRequest request = new ScheduleTaskRequest
            {
                TaskName = taskName ?? string.Empty,
                Schedule = TaskTrigger.Immediate,
                TaskType = TaskType.BodyDownload,
                Persistent = isPersistent,
                CreatedBy = createdBy
            };

            // A non-persistent request gets zero retries and a zero retry interval, so a failed
            // one-off task is not retried. Persistent requests keep the request's defaults.
            if (!isPersistent)
            {
                request.Retries = 0;
                request.RetryInterval = 0;
            }

            request.Targets = new List<OperationTarget>();

            // Adds one Device target per id in input order, with no de-duplication, so a repeated
            // id becomes two targets.
            foreach (var device in devices)
            {
                request.Targets.Add(new OperationTarget
                {
                    TargetType = TargetType.Device,
                    Target = device,
                });
            }

            // Every request carries exactly one operation. Parameters stay null when no JSON is
            // given, which is the case for CreateTaskAsync.
            request.Operations = new List<Operation>
            {
                new Operation
                {
                    Type = operationType,
                    Parameters = jsonParams,
                }
            };
            return request;
        }
    }
}
