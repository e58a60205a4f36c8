/*
 * Request that applies ModifyMessageBoardParams to the listed device ids, extending
 * ScheduleTaskUiRequest with a task id and a flag for modifying a task.
 */
using OBROVIK.Utility.DomainModel.TaskUi;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.DeviceSettings.MessageBoard
{
    [DataContract(Name = "modifyMessageBoardRequest")]
    public class ModifyMessageBoardRequest : ScheduleTaskUiRequest
    {
        /// <summary>
        /// Device ids are strings here, while message ids inside Params are integers.
        /// </summary>
        [DataMember(Name = "deviceIds")]
        public string[] DeviceIds { get; set; }

        [DataMember(Name = "params")]
        public ModifyMessageBoardParams Params { get; set; }

        /// <summary>
        /// Device whose board settings are copied, when they are replicated.
        /// </summary>
        [DataMember(Name = "replicateDeviceId")]
        public string ReplicateDeviceId { get; set; }

        [DataMember(Name = "taskId")]
        public int TaskId { get; set; }

        [DataMember(Name = "modifyTask")]
        public bool ModifyTask { get; set; }
    }
}
