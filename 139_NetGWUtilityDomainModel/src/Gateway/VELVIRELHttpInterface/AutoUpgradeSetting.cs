using System;
using System.Runtime.Serialization;

namespace NetGW.Utility.DomainModel.Gateway.VELVIRELHttpInterface
{
    [DataContract(Name = "autoUpgradeSetting")]
    public class AutoUpgradeSetting
    {

    }
}
