using System;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.Device
{
    [DataContract(Name = "deviceBaseInfoLight")]
    public class DeviceBaseInfoLight
    {

    }
}
