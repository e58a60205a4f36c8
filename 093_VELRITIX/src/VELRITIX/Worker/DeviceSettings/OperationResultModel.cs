using System.Collections.Generic;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace VELRITIX.Worker.DeviceSettings
{
    /// <summary>
    /// Outcome of writing settings to one device: the status of each setting id, with the request
    /// that asked for them.
    /// </summary>
    public class OperationResultModel
    {
        public OperationResultModel(Dictionary<int, OperationStatusInfo> results, SetDeviceSettingsInformation setSettingsInfo, string deviceId)
        {
            Results = results;
            SetSettingsInfo = setSettingsInfo;
            DeviceId = deviceId;
        }

        public Dictionary<int, OperationStatusInfo> Results { get; }

        public SetDeviceSettingsInformation SetSettingsInfo { get; }

        public string DeviceId { get; }
    }
}
