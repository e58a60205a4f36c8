using System.Collections.Generic;
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.TaskManager;

namespace OBROVIK.Utility.DomainModel.TaskUi
{
    /// <summary>
    /// A page of the task list with the number of tasks.
    /// </summary>
    [DataContract(Name = "taskListUiResponse")]
    public class TaskListUiResponse
    {
        [DataMember(Name = "taskCount")]
        public int TaskCount { get; set; }

        [DataMember(Name = "tasks")]
        public List<TaskListResult> Tasks { get; set; }
    }
}
