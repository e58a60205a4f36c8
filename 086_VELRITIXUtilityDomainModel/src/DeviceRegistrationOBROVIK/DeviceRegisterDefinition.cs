/*
 * Marks the schedule task UI request type with the data contract name deviceRegisterDefinition and
 * adds no members.
 */
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.TaskUi;

namespace VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK
{
    [DataContract(Name = "deviceRegisterDefinition")]
    public class DeviceRegisterDefinition : ScheduleTaskUiRequest
    {
    }
}
