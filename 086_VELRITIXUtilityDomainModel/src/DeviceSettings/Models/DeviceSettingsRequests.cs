/*
 * Data contract for a device settings request that carries target device ids, a properties flag
 * and the UI categories to fetch, serialized under the DataMember names rather than the property
 * names.
 */
using System.Runtime.Serialization;
using VELRITIX.Utility.DomainModel.DeviceSettings.Constants;

namespace VELRITIX.Utility.DomainModel.DeviceSettings.Models
{
    [DataContract(Name = "DeviceSettingsRequests")]
    public class DeviceSettingsRequests
    {
        [DataMember(Name = "deviceIds")]
        public string[] DeviceIds { get; set; }

        [DataMember(Name = "isDeviceProperties")]
        public bool IsDeviceProperties { get; set; }


        [DataMember(Name = "categories")]
        public DeviceSettingsUICategory[] Categories { get; set; }
    }
}
