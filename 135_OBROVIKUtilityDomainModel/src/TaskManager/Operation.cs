/*
 * Describes one operation inside a ScheduleTaskRequest: its type, its parameters as a single
 * string, its own uid and a dependency uid, both optional strings.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.Service;

namespace OBROVIK.Utility.DomainModel.TaskManager
{
    /// <summary>
    /// Operation.
    /// </summary>
    [DataContract(Name = "operation")]
    public class Operation
    {
        [DataMember(Name = "type")]
        public OperationType Type { get; set; }

        /// <summary>
        /// Kept as one string, so its format is set by whatever reads it.
        /// </summary>
        [DataMember(Name = "parameters")]
        public string Parameters { get; set; }

        [DataMember(Name = "uid")]
        public string Uid { get; set; }

        [DataMember(Name = "dependencyUid")]
        public string DependencyUid { get; set; }
    }
}
