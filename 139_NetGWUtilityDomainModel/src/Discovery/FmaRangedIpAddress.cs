using System;
using System.Runtime.Serialization;

namespace NetGW.Utility.DomainModel.Discovery
{
    [DataContract(Name = "fmaRangedIpAddress")]
    public class FmaRangedIpAddress
    {

    }
}
