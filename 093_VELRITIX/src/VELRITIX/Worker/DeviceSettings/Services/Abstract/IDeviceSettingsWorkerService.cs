using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.Service.Device.Filters.ExtenstionService.Abstract;
using VELRITIX.Utility.DomainModel.DeviceSettings.Constants;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Properties;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using System.Collections.Generic;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models;
using VELRITIX.Utility.DomainModel.TaskManager.Enum;

namespace VELRITIX.Worker.DeviceSettings.Services.Abstract
{
    /// <summary>
    /// Worker service for DeviceSettings device.
    /// </summary>
    public interface IDeviceSettingsWorkerService : IWorkerServiceExtension
    {
        /// <summary>
        /// Gets the settings information for given device.
        /// </summary>
        /// <param name="deviceId">The device id.</param>
        DeviceSettingsDeviceInfo GetConstrains(string deviceId);

        /// <summary>
        /// Gets list of modified settings Ids that require restart
        /// </summary>
        /// <param name="deviceIds"></param>
        /// <param name="ids"></param>
        IEnumerable<RestartTypeResult> GetRestartType(IEnumerable<string> deviceIds, IEnumerable<int> ids);

        /// <summary>
        /// Sets the device settings.
        /// </summary>
        /// <param name="deviceId">The device id.</param>
        /// <param name="controller">The controller.</param>
        /// <param name="deviceSettingsInfo">The device settings information.</param>
        /// <param name="setParameters">The values.</param>
        Dictionary<int,OperationStatusInfo> SetDeviceSettings(string deviceId, IDeviceController controller, DeviceSettingsDeviceInfo deviceSettingsInfo, SetDeviceSettingsInformation setParameters);

        /// <summary>
        /// Filter values from device for given device and a given model and if activated user authentication then false
        /// </summary>
        /// <param name="deviceId">The device id.</param>
        /// <param name="modelName">model name</param>
        /// <param name="setParameters">The values.</param>
        void FilterAdvancedSettings(string deviceId, string modelName, SetDeviceSettingsInformation setParameters);

        /// <summary>
        /// Gets the device settings for given device.
        /// </summary>
        /// <param name="deviceId">The device id.</param>
        /// <param name="caetgories">The caetgories.</param>
        /// <param name="controller">The controller.</param>
        OperationStatusInfo GetDeviceSettingsFromDevice(string deviceId, DeviceSettingsUICategory[] caetgories, IDeviceController controller);
        
        /// <summary>
        /// Gets the advanced settings from device.
        /// </summary>
        /// <param name="deviceId">The device id.</param>
        /// <param name="controller">The controller.</param>
        public OperationStatusInfo GetAdvancedSettingsFromDevice(string deviceId, IDeviceController controller);
    }
}
