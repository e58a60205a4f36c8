/*
 * Extends the scheduled task UI request with the registration settings to apply, a numeric task id
 * and a ModifyTask flag, each serialized under the camel-case name given.
 */
using OBROVIK.Utility.DomainModel.TaskUi;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.RegisterDevice
{
    [DataContract(Name = "scheduleTaskDeviceRegistrationRequest")]
    public class ScheduleTaskDeviceRegistrationRequest : ScheduleTaskUiRequest
    {
        [DataMember(Name = "registrationSettings")]
        public RegisterDevicesInfo RegistrationSettings { get; set; }

        [DataMember(Name = "taskId")]
        public int TaskId { get; set; }

        [DataMember(Name = "modifyTask")]
        public bool ModifyTask { get; set; }
    }
}
