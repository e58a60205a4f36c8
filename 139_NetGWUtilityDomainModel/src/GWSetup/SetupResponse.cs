using System;
using System.Runtime.Serialization;

namespace NetGW.Utility.DomainModel.GWSetup
{
    [DataContract(Name = "setupResponse")]
    public class SetupResponse
    {

    }
}
