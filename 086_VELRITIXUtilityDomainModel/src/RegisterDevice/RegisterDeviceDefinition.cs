/*
 * Pairs a list of device ids with one shared set of registration settings.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.RegisterDevice
{
    public class RegisterDeviceDefinition
    {
        [DataMember(Name = "deviceIds")]
        public IEnumerable<string> DeviceIds { get; set; }

        public RegisterDevicesInfo DeviceInfo { get; set; }
    }
}
