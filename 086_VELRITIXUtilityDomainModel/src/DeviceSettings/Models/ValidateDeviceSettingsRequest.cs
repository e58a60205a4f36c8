/*
 * Data contract pairing target device ids with the setting values to validate, serialized under
 * the DataMember names rather than the property names.
 */
using System.Runtime.Serialization;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values;

namespace VELRITIX.Utility.DomainModel.DeviceSettings.Models
{
    [DataContract(Name = "validateDeviceSettingsRequest")]
    public class ValidateDeviceSettingsRequest
    {
        [DataMember(Name = "deviceIds")]
        public string[] DeviceIds { get; set; }

        [DataMember(Name = "settings")]
        public DeviceSettingsValues Settings { get; set; }
    }
}
