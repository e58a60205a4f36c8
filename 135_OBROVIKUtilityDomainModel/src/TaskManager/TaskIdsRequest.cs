using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace OBROVIK.Utility.DomainModel.TaskManager
{
    /// <summary>
    /// Ids of the tasks a request acts on.
    /// </summary>
    [DataContract(Name = "taskIdsRequest")]
    public class TaskIdsRequest
    {
        [DataMember(Name = "taskIds")]
        public int[] TaskIds { get; set; }
    }
}
