/*
 * Wraps the network group capabilities returned to a caller in one data contract whose single
 * member is serialized under the name "capabilities".
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.DeviceUsersManagement.Groups

{
    /// <summary>

    /// The GetNetworkGroupCapabilitiesResponse entity.

    /// </summary>

    [DataContract(Name= "getNetworkGroupCapabilitiesResponse")]

    public sealed class GetNetworkGroupCapabilitiesResponse

    {

        [DataMember(Name ="capabilities")]

        public IEnumerable<NetworkGroupCapabilitiesModelGroup> Capabilities { get; set; }

    }

}
