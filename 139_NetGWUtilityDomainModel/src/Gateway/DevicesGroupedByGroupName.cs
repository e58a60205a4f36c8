/*
 * Pairs a group name with the ids of the devices that carry it, so both values travel together
 * under the camel-case names of the data contract.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace NetGW.Utility.DomainModel.Gateway
{
    /// <summary>
    /// Devices that get one group name.
    /// </summary>
    [DataContract(Name = "devicesGroupedByGroupName")]
    public class DevicesGroupedByGroupName
    {
        [DataMember(Name = "deviceIds")]
        public List<string> DeviceIds { get; set; }

        [DataMember(Name = "groupName")]
        public string GroupName { get; set; }
    }
}
