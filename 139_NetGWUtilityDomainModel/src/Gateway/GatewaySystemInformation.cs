using System;
using System.Runtime.Serialization;

namespace NetGW.Utility.DomainModel.Gateway
{
    [DataContract(Name = "gatewaySystemInformation")]
    public class GatewaySystemInformation
    {

    }
}
