using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.Discovery.Enums
{
    /// <summary>
    /// Success is 0, so default(DiscoveryResultType) reads as success.
    /// </summary>
    [DataContract(Name = "discoveryResultType")]
    public enum DiscoveryResultType
    {
        [EnumMember]
        Success = 0,

        [EnumMember]
        Failed = 1,
        // Members the callers use.
        Failure = 2,
        Succeeded = 3
    }
}
