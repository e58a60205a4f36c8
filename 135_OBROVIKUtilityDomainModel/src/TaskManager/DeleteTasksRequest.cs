using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace OBROVIK.Utility.DomainModel.TaskManager
{
    /// <summary>
    /// Ids of the tasks to delete.
    /// </summary>
    [DataContract(Name = "deleteTasksRequest")]
    public class DeleteTasksRequest
    {
        [DataMember(Name = "taskIds")]
        public int[] TaskIds { get; set; }
    }
}
