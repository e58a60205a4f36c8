using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.Discovery.Enums
{
    /// <summary>
    /// Describes the discovery modes. In general, the mode is defining how to search the devices on current network.
    /// </summary>
    [DataContract(Name = "discoveryModes")]
    public enum DiscoveryModes
    {
        /// <summary>
        /// Discover devices by Local Network
        /// </summary>
        [EnumMember]
        ByLocalNetwork = 0,

        /// <summary>
        /// Discover devices starting from one IP Address or Host Name.
        /// </summary>
        [EnumMember]
        ByIpAddressOrHost = 1,

        /// <summary>
        /// Discover devices starting from a specified IP Address Range.
        /// </summary>
        [EnumMember]
        ByRange = 2,

        /// <summary>
        /// Discover devices within the specified devices file (CSV, TSV), which may contain both single IP and range of IP addresses.
        /// </summary>
        [EnumMember]
        ByImportingList = 3
    }
}
