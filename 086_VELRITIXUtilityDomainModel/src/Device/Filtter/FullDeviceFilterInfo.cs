using System;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.Device.Filtter
{
    [DataContract(Name = "fullDeviceFilterInfo")]
    public class FullDeviceFilterInfo
    {

    }
}
