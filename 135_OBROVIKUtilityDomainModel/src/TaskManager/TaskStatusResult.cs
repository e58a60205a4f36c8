/*
 * Returns only how far a task has got, as an int percentage with no range check.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace OBROVIK.Utility.DomainModel.TaskManager
{
    /// <summary>
    /// Task status result.
    /// </summary>
    [DataContract(Name = "taskStatusResult")]
    public class TaskStatusResult
    {
        [DataMember(Name = "percentageDone")]
        public int PercentageDone { get; set; }
    }
}
