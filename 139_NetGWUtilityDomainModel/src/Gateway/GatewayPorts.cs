using System;
using System.Runtime.Serialization;

namespace NetGW.Utility.DomainModel.Gateway
{
    [DataContract(Name = "gatewayPorts")]
    public class GatewayPorts
    {

    }
}
