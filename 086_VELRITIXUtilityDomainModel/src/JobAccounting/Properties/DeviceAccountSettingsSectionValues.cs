/*
 * Wraps a map from integer key to DeviceAccountSettingsProperty as supportedSettings. The
 * parameterless constructor leaves the map null, while the other stores the caller's dictionary
 * reference as it is.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.JobAccounting.Properties
{
    public class DeviceAccountSettingsSectionValues
    {
        public DeviceAccountSettingsSectionValues()
        {
        }

        public DeviceAccountSettingsSectionValues(Dictionary<int, DeviceAccountSettingsProperty> supportedSettings)
        {
            SupportedSettings = supportedSettings;
        }

        [DataMember(Name = "supportedSettings")]
        public Dictionary<int, DeviceAccountSettingsProperty> SupportedSettings { get; set; }
    }
}
