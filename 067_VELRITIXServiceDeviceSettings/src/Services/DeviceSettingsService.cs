using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Service.DeviceSettings.Services.Abstract;
using VELRITIX.Utility.DomainModel.DeviceSettings.Constants;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Constants;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Mste;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Mste.Enum;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Properties;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values;
using VELRITIX.Utility.DomainModel.TaskManager;
using VELRITIX.Worker.DeviceSettings.Services.Mste.Abstract;
using VELRITIX.Worker.DeviceSettings.Services.Mste.Exceptions;
using VELRITIX.Worker.DeviceSettings.Services.PropertiesInfo;
using VELRITIX.Worker.DeviceSettings.Services.PropertiesInfo.Abstract;
using VELRITIX.Worker.DeviceSettings.Services.Validation.Abstract;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using OBROVIK.Utility.Common.Common;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.DomainModel.TaskManager.Util;
using OBROVIK.Utility.Ioc;

namespace VELRITIX.Service.DeviceSettings.Services
{
    /// <summary>
    /// Service side of the device settings feature: schedules the settings tasks the device settings
    /// worker runs, reads the values the worker stored, and hands source files, constraints and
    /// validation on to the worker's converter, device info service and validator.
    /// </summary>
    public class DeviceSettingsService : IDeviceSettingsService
    {
        #region Variables

        private readonly Lazy<ITaskManagerClient> _taskManagerClient = IoC.Instance().GetLazy<ITaskManagerClient>();

        private readonly Lazy<IDeviceSettingsDataAccess> _dataAccess = IoC.Instance().GetLazy<IDeviceSettingsDataAccess>();

        private readonly Lazy<IDeviceSettingsDeviceInfoService> _deviceInfoService = IoC.Instance().GetLazy<IDeviceSettingsDeviceInfoService>();

        private readonly Lazy<IValuesValidator> _valuesValidator = IoC.Instance().GetLazy<IValuesValidator>();

        private readonly Lazy<IMsteValuesConverter> _msteValuesConverter = IoC.Instance().GetLazy<IMsteValuesConverter>();

        private readonly Lazy<IPropertyMapManager> _propertyMapManager = IoC.Instance().GetLazy<IPropertyMapManager>();

        private readonly Lazy<ILogger<DeviceSettingsService>> _logger = IoC.Instance().GetLazy<ILogger<DeviceSettingsService>>();

        #endregion

        #region Properties

        private ITaskManagerClient TaskManagerClient => _taskManagerClient.Value;

        private IDeviceSettingsDataAccess DataAccess => _dataAccess.Value;

        private IDeviceSettingsDeviceInfoService DeviceInfoService => _deviceInfoService.Value;

        private IValuesValidator ValuesValidator => _valuesValidator.Value;

        private IMsteValuesConverter MsteValuesConverter => _msteValuesConverter.Value;

        private IPropertyMapManager PropertyMapManager => _propertyMapManager.Value;

        private ILogger<DeviceSettingsService> Logger => _logger.Value;

        public bool IsDevicePropertiesPage { get; set; }

        #endregion

        #region Tasks

        public async Task<int?> CreateSetDeviceSettingsTask(ScheduleTaskRequest taskParams)
        {
            // The request comes ready from RequestConverting (SetDeviceSettings operation with
            // SetDeviceSettingsInformation parameters), so it is scheduled as it is.
            return await TaskManagerClient.ScheduleTask(taskParams);
        }

        public async Task<int> EditOrResubmitSetDeviceSettingsTask(int taskId, ScheduleTaskRequest taskParams)
        {
            var taskDetails = await TaskManagerClient.GetTaskDetails(taskId);
            // A completed task is resubmitted with the new request; a scheduled or pending one has
            // its parameters edited in place.
            if (TaskManagerHelper.IsCompletedStatus((Status)taskDetails.TaskDetails.StatusId.Value))
            {
                return await TaskManagerClient.ResubmitTask(taskId, taskParams);
            }

            return await TaskManagerClient.EditTaskParameters(taskId, taskParams);
        }

        public async Task<int?> CreateGetDeviceSettingsTask(string deviceId, DeviceSettingsUICategory[] categories, string createdByUserLogin)
        {
            // The worker reads the parameters of GetDeviceSettings as the category array; null
            // means every category.
            var request = CreateDeviceTaskRequest(deviceId, createdByUserLogin, OperationType.GetDeviceSettings,
                JsonConvert.SerializeObject(categories));

            return await TaskManagerClient.ScheduleTask(request);
        }

        public async Task<int?> CreateGetAdvancedSettings(string deviceId, string createdByUserLogin)
        {
            // GetAdvancedSettings takes no parameters in the worker.
            var request = CreateDeviceTaskRequest(deviceId, createdByUserLogin, OperationType.GetAdvancedSettings, null);

            return await TaskManagerClient.ScheduleTask(request);
        }

        /// <summary>
        /// One-time task on one device with a single operation and no retries, as the message board
        /// refresh task is built.
        /// </summary>
        private static ScheduleTaskRequest CreateDeviceTaskRequest(string deviceId, string createdByUserLogin, OperationType operationType, string parameters)
        {
            var request = ScheduleTaskRequestHelper.CreateScheduleTaskRequest(new[] { deviceId }, createdByUserLogin, new[] { operationType }, parameters, false);
            request.Schedule = TaskTrigger.Once;
            request.TaskType = TaskType.OneTimeExecution;
            return request;
        }

        #endregion

        #region Values

        public DeviceSettingsValues GetCurrentDeviceSettings(string deviceId)
        {
            var values = DataAccess.GetSettings(deviceId);
            // Passwords go out empty; the password protector fills them back from this device's
            // stored settings when the values come back with it as source device.
            if (values != null)
            {
                HideDeviceSettingsPasswords(values);
            }

            return values;
        }

        public DeviceSettingsValues GetAdvancedDeviceSettings(string deviceId)
        {
            var values = DataAccess.GetAdvancedSettings(deviceId);
            if (values != null)
            {
                HideDeviceSettingsPasswords(values);
            }

            return values;
        }

        #endregion

        #region Source file

        public MsteFileResult CreateSourceFile(DeviceSettingsValues values, string deviceId)
        {
            return MsteValuesConverter.Serialize(values, deviceId);
        }

        public DeviceSettingsSectionsValues DeserializelizeSourceFile(string[] deviceIds, IFormFile file)
        {
            var deviceInfo = GetMergedDeviceInfo(deviceIds, null, false);
            // The controller answers this exact message with its own client key.
            if (deviceInfo == null)
            {
                throw new MsteBadRequest("deviceInfo is null");
            }

            // Settings files are saved either as one xml document or as a zip of several.
            var type = string.Equals(Path.GetExtension(file.FileName), ".zip", StringComparison.OrdinalIgnoreCase)
                ? MsteFileType.Zip
                : MsteFileType.Xml;

            var deviceController = new DeviceControllerAdapterFactory().GetDeviceController(deviceInfo.Device.ModelName);

            Dictionary<int, string> additionalSettings;
            DeviceSettingsValues values;
            using (var stream = file.OpenReadStream())
            {
                values = MsteValuesConverter.Deserialize(stream, type, out additionalSettings, deviceController, deviceInfo);
            }

            return new DeviceSettingsSectionsValues
            {
                DeviceSettings = values,
                AdditionalSettings = additionalSettings,
                Constrains = GetSectionsConstraints(deviceInfo)
            };
        }

        #endregion

        #region Constraints and validation

        public Dictionary<DeviceSettingsUISection, DeviceSettingsSectionValues> GetMergedConstraints(string[] deviceIds)
        {
            var deviceInfo = GetMergedDeviceInfo(deviceIds, null, false);

            return deviceInfo == null
                ? new Dictionary<DeviceSettingsUISection, DeviceSettingsSectionValues>()
                : GetSectionsConstraints(deviceInfo);
        }

        public Dictionary<DeviceSettingsUISection, DeviceSettingsSectionValues> GetAllConstraints(string[] deviceIds, DeviceSettingsUICategory[] categories = null)
        {
            // Advanced settings are only read from the devices when their category is asked for.
            var getAdvancedSettings = categories != null && categories.Contains(DeviceSettingsUICategory.AdvancedSettings);
            var deviceInfo = GetMergedDeviceInfo(deviceIds, categories, getAdvancedSettings);

            return deviceInfo == null
                ? new Dictionary<DeviceSettingsUISection, DeviceSettingsSectionValues>()
                : GetSectionsConstraints(deviceInfo);
        }

        public IDictionary<string, IEnumerable<DeviceSettingValidationInfo>> ValidateDeviceSettings(string[] deviceIds, DeviceSettingsValues settings)
        {
            var result = new Dictionary<string, IEnumerable<DeviceSettingValidationInfo>>();
            var deviceInfos = DeviceInfoService.GetDeviceModelInfo(deviceIds, null, false, IsDevicePropertiesPage);

            // Devices the device info service skipped (offline, not connected) get no entry.
            foreach (var deviceInfo in deviceInfos)
            {
                List<KeyValuePair<int, DeviceSettingError>> errors;
                ValuesValidator.Validate(settings, deviceInfo, out errors);

                result[deviceInfo.Device.DeviceId] = (errors ?? new List<KeyValuePair<int, DeviceSettingError>>())
                    .Select(e => new DeviceSettingValidationInfo { Setting = e.Key, IsSuccess = false })
                    .ToList();
            }

            return result;
        }

        public bool IsRestartOperationRequired(IEnumerable<string> deviceIds, IEnumerable<int> propertyIds)
        {
            return DeviceInfoService.IsRestartOperationRequired(deviceIds, propertyIds);
        }

        /// <summary>
        /// Capability data of all the given devices merged into one, or null when none of them
        /// could be read.
        /// </summary>
        private DeviceSettingsDeviceInfo GetMergedDeviceInfo(string[] deviceIds, DeviceSettingsUICategory[] categories, bool getAdvancedSettings)
        {
            var deviceInfos = DeviceInfoService.GetDeviceModelInfo(deviceIds, categories, getAdvancedSettings, IsDevicePropertiesPage);
            if (deviceInfos == null || !deviceInfos.Any())
            {
                Logger.LogWarning($"GetMergedDeviceInfo(): no device information for {string.Join(", ", deviceIds?.Select(LogProtector.Hash) ?? Enumerable.Empty<string>())}");
                return null;
            }

            return deviceInfos.Aggregate((merged, next) => merged.Merge(next));
        }

        /// <summary>
        /// Screen descriptions of the supported settings and grids, grouped by UI section. Grids are
        /// keyed by their grid id, as grid values are.
        /// </summary>
        private Dictionary<DeviceSettingsUISection, DeviceSettingsSectionValues> GetSectionsConstraints(DeviceSettingsDeviceInfo deviceInfo)
        {
            var result = new Dictionary<DeviceSettingsUISection, DeviceSettingsSectionValues>();

            foreach (var section in deviceInfo.SupportedUISections)
            {
                var sectionValues = new DeviceSettingsSectionValues();

                foreach (var property in deviceInfo.GetUiSectionSupportedProperties(section))
                {
                    sectionValues[property.Key] = property.Value.ConvertToUI(null, IsDevicePropertiesPage, deviceInfo);
                }

                foreach (var grid in deviceInfo.GetUiSectionSupportedGrids(section))
                {
                    sectionValues[(int)grid.Key] = new UIGridInfo
                    {
                        Properties = new SupportedSettingsModel(grid.Value.Properties?.ToDictionary(p => p.Key, p => (DeviceSettingInfo)p.Value)),
                        RowCount = grid.Value.RowCount
                    };
                }

                if (sectionValues.Count > 0)
                {
                    result[section] = sectionValues;
                }
            }

            return result;
        }

        #endregion

        #region Passwords

        public async Task<TaskDetailsResult> HideDeviceSettingsPasswords(int taskId)
        {
            var details = await TaskManagerClient.GetTaskDetails(taskId);
            var definitions = details?.TaskDetails?.JsonDefinitions;
            if (string.IsNullOrEmpty(definitions))
            {
                return details;
            }

            var request = JsonConvert.DeserializeObject<ScheduleTaskRequest>(definitions);
            if (request?.Operations == null)
            {
                return details;
            }

            // Tasks made from the settings request (RequestConverting) carry the same parameters
            // under ReplicateDeviceSettings, so both are hidden.
            foreach (var operation in request.Operations.Where(o => o.Type == OperationType.SetDeviceSettings ||
                                                                    o.Type == OperationType.ReplicateDeviceSettings))
            {
                var parameters = JsonConvert.DeserializeObject<SetDeviceSettingsInformation>(operation.Parameters);
                if (parameters?.Values == null)
                {
                    continue;
                }

                HideDeviceSettingsPasswords(parameters.Values);
                operation.Parameters = JsonConvert.SerializeObject(parameters);
            }

            details.TaskDetails.JsonDefinitions = JsonConvert.SerializeObject(request);
            return details;
        }

        public void HideDeviceSettingsPasswords(DeviceSettingsValues values)
        {
            if (values == null)
            {
                return;
            }

            var propertiesInfos = PropertyMapManager.GetBasicPropertiesInfos();
            foreach (var propertyId in values.Keys.ToArray())
            {
                PropertyInfo propertyInfo;
                // The same password test as the password protector; a hidden (empty) password is
                // filled back from the task or source device when the values are sent again.
                if (propertiesInfos.TryGetValue(propertyId, out propertyInfo) &&
                    propertyInfo is CommonPropertyInfo commonPropertyInfo &&
                    commonPropertyInfo.PasswordPropertyInfo.IsPassword)
                {
                    values[propertyId] = null;
                }
            }
        }

        public SecretKeyResponse VerifySecretKey(string secretKey, string clientLocale)
        {
            // No part holds the secret key or the check against it, so no key is accepted here.
            throw new NotSupportedException("Device settings secret key verification is not available.");
        }

        #endregion
    }
}
