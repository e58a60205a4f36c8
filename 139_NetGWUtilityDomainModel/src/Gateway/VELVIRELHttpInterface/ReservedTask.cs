using System;
using System.Runtime.Serialization;

namespace NetGW.Utility.DomainModel.Gateway.VELVIRELHttpInterface
{
    [DataContract(Name = "reservedTask")]
    public class ReservedTask
    {

    }
}
