using System;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values
{
    [DataContract(Name = "deviceSettingsSectionValues")]
    public class DeviceSettingsSectionValues
    {

    }
}
