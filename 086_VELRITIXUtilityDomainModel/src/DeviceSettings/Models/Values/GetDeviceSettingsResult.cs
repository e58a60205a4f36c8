using System;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values
{
    [DataContract(Name = "getDeviceSettingsResult")]
    public class GetDeviceSettingsResult
    {

    }
}
