/*
 * Holds two optional parts of a trigger, an UnresolvedTime and an EventOccurence, each null unless
 * its key is sent.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.TaskManager
{
    /// <summary>
    /// Trigger settings params.
    /// </summary>
    [DataContract(Name = "triggerSettingsParams")]
    public class TriggerSettingsParams
    {
        [DataMember(Name = "time")]
        public UnresolvedTime time { get; set; }

        [DataMember(Name = "occurence")]
        public EventOccurence occurence { get; set; }
    }
}
