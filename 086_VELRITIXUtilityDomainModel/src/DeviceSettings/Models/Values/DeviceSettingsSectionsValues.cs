using System;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values
{
    [DataContract(Name = "deviceSettingsSectionsValues")]
    public class DeviceSettingsSectionsValues
    {

    }
}
