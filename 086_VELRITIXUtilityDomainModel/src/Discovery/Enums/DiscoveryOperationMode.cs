/*
 * Discovery run modes stored in one byte; only Default and Smart carry EnumMember for
 * data-contract serialization as discoveryOperationMode.
 */
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.Discovery.Enums
{
    [DataContract(Name = "discoveryOperationMode")]
    public enum DiscoveryOperationMode : byte
    {
        [EnumMember]
        Default = 0,

        [EnumMember]
        Smart = 1,
        // Members the callers use.
        DiscoverWithoutOptionalNic = 2,
        Offline = 3
    }
}
