/*
 * Event payload for manual registration that keeps two separate lists of device IDs, one per
 * registration kind.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.Event.EventArgsModel;

namespace VELRITIX.Utility.DomainModel.Event.EventArgsModel;


/// <summary>
/// This contract name is the serialized identity of the event, so it must stay as written.
/// </summary>
[DataContract(Name = "gwManualRegisterdEventModel")]
public class GWManualRegisterdEventModel : ApplicationEventModel
{
    /// <summary>
    /// Both lists are nullable and default to null rather than empty.
    /// </summary>
    [DataMember(Name = "deviceIdsRegisteredAsLegacy")]
    public List<string>? DeviceIdsRegisteredAsLegacy { get; set; }
    [DataMember(Name = "deviceIdsRegisteredAsDa")]
    public List<string>? DeviceIdsRegisteredAsDa { get; set; }
}
