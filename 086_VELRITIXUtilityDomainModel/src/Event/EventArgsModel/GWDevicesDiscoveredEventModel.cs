/*
 * Event payload for discovered devices that records the discovery type and splits device IDs into
 * two lists, one for automatic registration and one for all others.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using VELRITIX.Utility.DomainModel.Discovery.Enums;
using OBROVIK.Utility.DomainModel.Event.EventArgsModel;

namespace VELRITIX.Utility.DomainModel.Event.EventArgsModel;

[DataContract(Name = "gwDevicesDiscoveredEventModel")]
public class GWDevicesDiscoveredEventModel : ApplicationEventModel
{
    /// <summary>
    /// An enum property, so an unset value serializes as the enum's default (zero) member.
    /// </summary>
    [DataMember(Name = "discoveryType")]
    public DiscoveryType DiscoveryType { get; set; }
    /// <summary>
    /// Either list may be null when nothing was assigned.
    /// </summary>
    [DataMember(Name = "autoDeviceRegistrationDeviceIds")]
    public List<string>? AutoDeviceRegistrationDeviceIds { get; set; }
    [DataMember(Name = "otherDeviceIds")]
    public List<string>? OtherDeviceIds { get; set; }
}
