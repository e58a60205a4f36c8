using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.Polling;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.RuleManager;
/// <summary>
/// Property Event.
/// Occurence of a tracked device property event update.
/// </summary>
[DataContract(Name = "propertyEvent")]
public class PropertyEvent
{
    /// <summary>
    /// Gets or sets the event arguments/details of the updated tracked device property/ies
    ///</summary>
    [DataMember(Name = "eventArgs"), Required]
    public IEnumerable<PropertyChangedInfo> EventArgs { get; set; }
}
