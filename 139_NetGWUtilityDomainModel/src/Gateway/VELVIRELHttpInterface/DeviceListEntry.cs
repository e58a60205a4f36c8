using System;
using System.Runtime.Serialization;

namespace NetGW.Utility.DomainModel.Gateway.VELVIRELHttpInterface
{
    [DataContract(Name = "deviceListEntry")]
    public class DeviceListEntry
    {

    }
}
