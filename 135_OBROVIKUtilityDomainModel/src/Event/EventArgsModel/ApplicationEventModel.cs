/*
 * Holds the event type shared by the task started and finished models that derive from it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.Event;

namespace OBROVIK.Utility.DomainModel.Event.EventArgsModel
{
    /// <summary>
    /// Application event model.
    /// </summary>
    [DataContract(Name = "applicationEventModel")]
    public class ApplicationEventModel
    {
        [DataMember(Name = "eventType")]
        public ApplicationEventType EventType { get; set; }
    }
}
