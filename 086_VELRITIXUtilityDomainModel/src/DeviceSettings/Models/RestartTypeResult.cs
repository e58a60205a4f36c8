using System.Runtime.Serialization;
using VELRITIX.Utility.DomainModel.DeviceSettings.Constants;

namespace VELRITIX.Utility.DomainModel.DeviceSettings.Models
{
    /// <summary>
    /// The restart a device needs after the given settings are written to it; no restart unless
    /// one is given.
    /// </summary>
    [DataContract(Name = "restartTypeResult")]
    public class RestartTypeResult
    {
        public RestartTypeResult(string deviceId, DeviceSettingsRestartMode restartMode = DeviceSettingsRestartMode.NONE)
        {
            DeviceId = deviceId;
            RestartMode = restartMode;
        }

        [DataMember(Name = "deviceId")]
        public string DeviceId { get; set; }

        [DataMember(Name = "restartMode")]
        public DeviceSettingsRestartMode RestartMode { get; set; }
    }
}
