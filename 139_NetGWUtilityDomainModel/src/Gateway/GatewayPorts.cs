using System.Runtime.Serialization;

namespace NetGW.Utility.DomainModel.Gateway
{
    /// <summary>
    /// The ports of the gateway, read and stored as one object. No caller reads or sets a member
    /// yet.
    /// </summary>
    [DataContract(Name = "gatewayPorts")]
    public class GatewayPorts
    {
    }
}
