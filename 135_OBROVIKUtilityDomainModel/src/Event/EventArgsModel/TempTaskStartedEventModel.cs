/*
 * Adds a task id and its operation types to the inherited event type, mirroring the temporary
 * finished model.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.Service;

namespace OBROVIK.Utility.DomainModel.Event.EventArgsModel
{
    /// <summary>
    /// Temp task started event model.
    /// </summary>
    [DataContract(Name = "tempTaskStartedEventModel")]
    public class TempTaskStartedEventModel : ApplicationEventModel
    {
        [DataMember(Name = "taskId")]
        public int TaskId { get; set; }

        [DataMember(Name = "operationTypes")]
        public IEnumerable<OperationType> OperationTypes { get; set; }
    }
}
