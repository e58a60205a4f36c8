/*
 * Defines what fires a triggered task: the event, its TriggerSettings, a TrackedProperty from the
 * rule manager, a trigger value as text, and extra time and occurrence parameters.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking;

namespace OBROVIK.Utility.DomainModel.TaskManager
{
    /// <summary>
    /// Trigger definition.
    /// </summary>
    [DataContract(Name = "triggerDefinition")]
    public class TriggerDefinition
    {
        /// <summary>
        /// Defaults to AlertSeverity, the 0 member, when left out.
        /// </summary>
        [DataMember(Name = "triggerEvent")]
        public TriggerEventType TriggerEvent { get; set; }

        [DataMember(Name = "triggerSetting")]
        public TriggerSettings TriggerSetting { get; set; }

        [DataMember(Name = "propertyName")]
        public TrackedProperty PropertyName { get; set; }

        [DataMember(Name = "triggerValue")]
        public string TriggerValue { get; set; }

        /// <summary>
        /// Null unless sent; holds the time and occurrence parts.
        /// </summary>
        [DataMember(Name = "triggerParams")]
        public TriggerSettingsParams TriggerParams { get; set; }
    }
}
