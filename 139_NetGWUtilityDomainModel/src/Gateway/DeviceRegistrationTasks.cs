/*
 * Reports one device registration task by id and name, with its Status from the OBROVIK task
 * manager enums and its percentage done.
 */
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace NetGW.Utility.DomainModel.Gateway
{
    /// <summary>
    /// A device registration task with its state and progress.
    /// </summary>
    [DataContract(Name = "deviceRegistrationTasks")]
    public class DeviceRegistrationTasks
    {
        /// <summary>
        /// taskId and taskName are lowercase to match their keys, unlike the other members.
        /// </summary>
        [DataMember(Name = "taskId")]
        public int taskId { get; set; }

        [DataMember(Name = "taskName")]
        public string taskName { get; set; }

        [DataMember(Name = "taskStatus")]
        public Status TaskStatus { get; set; }

        /// <summary>
        /// An int with no range check here.
        /// </summary>
        [DataMember(Name = "percentageDone")]
        public int PercentageDone { get; set; }
    }
}
