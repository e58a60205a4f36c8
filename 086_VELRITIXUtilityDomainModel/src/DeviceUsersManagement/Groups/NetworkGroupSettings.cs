using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.DeviceUsersManagement.Groups
{
    /// <summary>
    /// Network group settings stored for a device.
    /// </summary>
    [DataContract(Name = "networkGroupSettings")]
    public class NetworkGroupSettings
    {
        [DataMember(Name = "isGroupAuthorizationEnabled")]
        public bool IsGroupAuthorizationEnabled { get; set; }
    }
}
