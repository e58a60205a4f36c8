/*
 * Pairs an application event type with its arguments, serialized as "eventType" and "eventArgs".
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.Event
{
    /// <summary>
    /// Application event.
    /// </summary>
    [DataContract(Name = "applicationEvent")]
    public class ApplicationEvent
    {
        [DataMember(Name = "eventType")]
        public ApplicationEventType EventType { get; set; }

        [DataMember(Name = "eventArgs")]
        public ApplicationEventArgs EventArgs { get; set; }
    }
}
