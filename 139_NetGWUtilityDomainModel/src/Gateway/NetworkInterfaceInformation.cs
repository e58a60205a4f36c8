using System;
using System.Runtime.Serialization;

namespace NetGW.Utility.DomainModel.Gateway
{
    [DataContract(Name = "networkInterfaceInformation")]
    public class NetworkInterfaceInformation
    {

    }
}
