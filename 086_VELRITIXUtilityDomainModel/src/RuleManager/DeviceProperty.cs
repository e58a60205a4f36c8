using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.RuleManager;

/// <summary>
/// Device Property
/// To be included to optimized polling conditions for building <see cref="DeviceCondition"/>  
/// </summary>
[DataContract(Name = "deviceProperty")]
public class DeviceProperty
{
    /// <summary>
    /// Gets or sets the <see cref="TriggerEventType"/> to be tracked/monitored
    /// Monitored events should match on EventType values defined by <see cref="TriggerEventType"/>  
    ///</summary>
    [DataMember(Name = "eventType")]
    public TriggerEventType EventType { get; set; }

    /// <summary>
    /// Gets or sets the <see cref="TrackedProperty"/> that will track these properties.
    /// Each <see cref="TrackedProperty"/> represents an entity to monitor. 
    /// These <see cref="TrackedProperty"/> to be monitored should match the properties defined in <see cref="TrackedProperty"/>
    ///</summary>
    [DataMember(Name = "trackedProperties")]
    public IEnumerable<TrackedProperty> TrackedProperties { get; set; }
}
