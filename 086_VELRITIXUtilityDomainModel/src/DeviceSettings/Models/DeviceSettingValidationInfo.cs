using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.DeviceSettings.Models
{
    /// <summary>
    /// Whether one setting value passed validation for a device.
    /// </summary>
    [DataContract(Name = "deviceSettingValidationInfo")]
    public class DeviceSettingValidationInfo
    {
        [DataMember(Name = "setting")]
        public int Setting { get; set; }

        [DataMember(Name = "isSuccess")]
        public bool IsSuccess { get; set; }
    }
}
