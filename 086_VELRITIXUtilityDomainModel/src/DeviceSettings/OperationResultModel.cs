using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values;

namespace VELRITIX.Utility.DomainModel.DeviceSettings
{
    /// <summary>
    /// Outcome of writing device settings to one device: the status of each setting by its id,
    /// together with the settings that were asked for.
    /// </summary>
    public class OperationResultModel
    {
        public OperationResultModel(Dictionary<int, OperationStatusInfo> results, SetDeviceSettingsInformation settingsInformation, string deviceId)
        {
            Results = results;
            SettingsInformation = settingsInformation;
            DeviceId = deviceId;
        }

        public Dictionary<int, OperationStatusInfo> Results { get; }

        public SetDeviceSettingsInformation SettingsInformation { get; }

        public string DeviceId { get; }
    }
}
