using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.DeviceSettings.Models
{
    /// <summary>
    /// One invalid setting value found when device settings are validated.
    /// </summary>
    [DataContract(Name = "deviceSettingValidationInfo")]
    public class DeviceSettingValidationInfo
    {
    }
}
