/*
 * Event payload carrying certificate details, grouped into lists under string keys, and serialized
 * by data contract with the camel-case names given on the class and property.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using VELRITIX.Utility.DomainModel.Device.Certificates;
using OBROVIK.Utility.DomainModel.Event.EventArgsModel;

namespace VELRITIX.Utility.DomainModel.Event.EventArgsModel;

/// <summary>
/// These contract names fix the serialized keys, so renaming them changes what event consumers
/// receive.
/// </summary>
[DataContract(Name = "certificateEventModel")]
public class CertificateEventModel : ApplicationEventModel
{
    /// <summary>
    /// Retrieves or sets certificates discovered from kd-m discovery
    /// </summary>
    [DataMember(Name = "deviceCertificates")]
    public Dictionary<string, List<DeviceCertificateDetails>> DeviceCertificates { get; set; } = null!;
}
