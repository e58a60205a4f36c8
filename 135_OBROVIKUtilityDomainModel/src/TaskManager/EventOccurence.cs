/*
 * Wraps one occurrence count; the class spells it Occurence, but its only key is "occurrence",
 * with a double r.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.TaskManager
{
    /// <summary>
    /// Event occurence.
    /// </summary>
    [DataContract(Name = "eventOccurence")]
    public class EventOccurence
    {
        [DataMember(Name = "occurrence")]
        public int occurrence { get; set; }
    }
}
