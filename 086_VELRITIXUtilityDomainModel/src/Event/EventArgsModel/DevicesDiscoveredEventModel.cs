/*
 * Event payload listing the IDs of discovered devices.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.Event.EventArgsModel;

namespace VELRITIX.Utility.DomainModel.Event.EventArgsModel;

/// <summary>
/// The contract name differs from the class name, so serialized events appear under this name.
/// </summary>
[DataContract(Name = "newDeviceDiscoveredEventModel")]
public class DevicesDiscoveredEventModel : ApplicationEventModel
{
    [DataMember(Name = "deviceIds")]
    public List<string>? DeviceIds { get; set; }
}
