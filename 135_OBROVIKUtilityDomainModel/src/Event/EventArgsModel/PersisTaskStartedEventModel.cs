/*
 * Adds a task id and its operation types to the inherited event type, mirroring the persistent
 * task finished model.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.Service;

namespace OBROVIK.Utility.DomainModel.Event.EventArgsModel
{
    /// <summary>
    /// Persistent task started event model.
    /// </summary>
    [DataContract(Name = "persisTaskStartedEventModel")]
    public class PersisTaskStartedEventModel : ApplicationEventModel
    {
        [DataMember(Name = "taskId")]
        public int TaskId { get; set; }

        [DataMember(Name = "operationTypes")]
        public IEnumerable<OperationType> OperationTypes { get; set; }
    }
}
