/*
 * Adds a task id and its operation types to the inherited event type, in the same shape as the
 * other task event models.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.Service;

namespace OBROVIK.Utility.DomainModel.Event.EventArgsModel
{
    /// <summary>
    /// Persistent task finished event model.
    /// </summary>
    [DataContract(Name = "persisTaskFinishedEventModel")]
    public class PersisTaskFinishedEventModel : ApplicationEventModel
    {
        [DataMember(Name = "taskId")]
        public int TaskId { get; set; }

        [DataMember(Name = "operationTypes")]
        public IEnumerable<OperationType> OperationTypes { get; set; }
    }
}
