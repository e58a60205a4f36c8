using System.Runtime.Serialization;
using VELRITIX.Utility.DomainModel.DeviceSettings.Constants;

namespace VELRITIX.Utility.DomainModel.DeviceSettings.Models
{
    /// <summary>
    /// The restart a device needs after the given settings are written.
    /// </summary>
    [DataContract(Name = "restartTypeResult")]
    public class RestartTypeResult
    {
        public RestartTypeResult(string deviceId, DeviceSettingsRestartMode restartType = DeviceSettingsRestartMode.NONE)
        {
            DeviceId = deviceId;
            RestartType = restartType;
        }

        [DataMember(Name = "deviceId")]
        public string DeviceId { get; set; }

        [DataMember(Name = "restartType")]
        public DeviceSettingsRestartMode RestartType { get; set; }
    }
}
