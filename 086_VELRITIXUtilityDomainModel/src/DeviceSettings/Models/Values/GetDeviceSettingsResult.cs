using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values
{
    /// <summary>
    /// Settings read from a device and the status of the read; the status starts as Success and keeps
    /// the first error met.
    /// </summary>
    [DataContract(Name = "getDeviceSettingsResult")]
    public class GetDeviceSettingsResult
    {
        [DataMember(Name = "settings")]
        public DeviceSettingsValues Settings { get; set; } = new DeviceSettingsValues();

        [DataMember(Name = "status")]
        public OperationStatusInfo Status { get; set; } = OperationStatusInfo.Success;
    }
}
