/*
 * Wraps a map from integer key to DeviceAccountProperty as supportedSettings. The parameterless
 * constructor leaves the map null, while the other stores the caller's dictionary reference as it
 * is.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.JobAccounting.Properties
{
    public class DeviceAccountPropertySectionValues
    {
        public DeviceAccountPropertySectionValues()
        {
        }

        public DeviceAccountPropertySectionValues(Dictionary<int, DeviceAccountProperty> supportedSettings)
        {
            SupportedSettings = supportedSettings;
        }

        [DataMember(Name = "supportedSettings")]
        public Dictionary<int, DeviceAccountProperty> SupportedSettings { get; set; }
    }
}
