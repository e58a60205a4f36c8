/*
 * Event payload for deleted devices: the IDs of the removed devices and a count of unenrolled
 * certificates.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.Event.EventArgsModel;

namespace VELRITIX.Utility.DomainModel.Event.EventArgsModel;

[DataContract(Name = "devicesDeletedEventModel")]
public class DevicesDeletedEventModel :ApplicationEventModel
{
    [DataMember(Name = "deviceIds")]
    public List<string>? DeviceIds { get; set; }

    /// <summary>
    /// A plain integer count that stays zero unless set.
    /// </summary>
    [DataMember(Name = "unenrolledCertificates")]
    public int UnenrolledCertificates { get; set; }
}
