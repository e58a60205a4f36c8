using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.DeviceUsersManagement.Groups
{
    /// <summary>
    /// One group of the network group capabilities response. No caller reads or sets a member yet.
    /// </summary>
    [DataContract(Name = "networkGroupCapabilitiesModelGroup")]
    public sealed class NetworkGroupCapabilitiesModelGroup
    {
    }
}
