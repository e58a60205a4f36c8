using System.Collections.Generic;
using System.Runtime.Serialization;
using VELRITIX.Utility.DomainModel.DeviceSettings.Constants;

namespace VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values
{
    /// <summary>
    /// Settings read from a settings source file: the values, the additional settings and the
    /// constraints per UI section.
    /// </summary>
    [DataContract(Name = "deviceSettingsSectionsValues")]
    public class DeviceSettingsSectionsValues
    {
        [DataMember(Name = "deviceSettings")]
        public DeviceSettingsValues DeviceSettings { get; set; }

        [DataMember(Name = "additionalSettings")]
        public Dictionary<int, string> AdditionalSettings { get; set; }

        [DataMember(Name = "constrains")]
        public Dictionary<DeviceSettingsUISection, DeviceSettingsSectionValues> Constrains { get; set; }
    }
}
