using System;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.Device.Alerts
{
    /// <summary>
    /// Device facts that alert decoding depends on.
    /// </summary>
    [DataContract(Name = "mappingAlertParameters")]
    public class MappingAlertParameters
    {
        [DataMember(Name = "isColor")]
        public bool IsColor { get; set; }
    }
}
