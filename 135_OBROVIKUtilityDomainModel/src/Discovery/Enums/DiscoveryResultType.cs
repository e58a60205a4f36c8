using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Discovery.Enums
{
    /// <summary>
    /// Success is 0, so default(DiscoveryResultType) reads as success. The callers also say
    /// Succeeded, Failure and FAILED; those are aliases of the same two values.
    /// </summary>
    [DataContract(Name = "discoveryResultType")]
    public enum DiscoveryResultType
    {
        [EnumMember]
        Success = 0,

        [EnumMember]
        Failed = 1,

        Succeeded = Success,
        Failure = Failed,
        FAILED = Failed
    }
}
