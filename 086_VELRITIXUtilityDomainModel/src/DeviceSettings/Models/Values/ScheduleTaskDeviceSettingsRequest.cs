using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.TaskUi;

namespace VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values
{
    /// <summary>
    /// Settings to write scheduled as a task, extending the common task UI request.
    /// </summary>
    [DataContract(Name = "scheduleTaskDeviceSettingsRequest")]
    public class ScheduleTaskDeviceSettingsRequest : ScheduleTaskUiRequest
    {
        [DataMember(Name = "deviceIds")]
        public string[] DeviceIds { get; set; }

        /// <summary>
        /// Device whose settings are copied, when settings are replicated.
        /// </summary>
        [DataMember(Name = "replicateDeviceId")]
        public string ReplicateDeviceId { get; set; }

        [DataMember(Name = "params")]
        public SetDeviceSettingsInformation Params { get; set; }

        /// <summary>
        /// Identifies the task to change when ModifyTask is true.
        /// </summary>
        [DataMember(Name = "taskId")]
        public int TaskId { get; set; }

        [DataMember(Name = "modifyTask")]
        public bool ModifyTask { get; set; }

        /// <summary>
        /// A request is valid when it carries setting values or additional settings to write.
        /// </summary>
        public bool IsValid()
        {
            return Params != null
                && ((Params.Values != null && Params.Values.Count > 0)
                    || (Params.AdditionalSettings != null && Params.AdditionalSettings.Count > 0));
        }
    }
}
