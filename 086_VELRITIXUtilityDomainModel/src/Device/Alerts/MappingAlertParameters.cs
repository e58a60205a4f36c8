using System;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.Device.Alerts
{
    [DataContract(Name = "mappingAlertParameters")]
    public class MappingAlertParameters
    {

    }
}
