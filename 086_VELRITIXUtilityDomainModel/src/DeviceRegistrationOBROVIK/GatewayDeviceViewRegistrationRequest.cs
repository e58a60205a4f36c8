/*
 * Adds an integer view id and a registration definition to the schedule task UI request fields,
 * all serialized under the data contract names shown.
 */
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.TaskUi;

namespace VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK
{
    [DataContract(Name = "gatewayDeviceViewRegisterRequest")]
    public class GatewayDeviceViewRegistrationRequest : ScheduleTaskUiRequest
    {
        [DataMember(Name = "viewId")]
        public int ViewId { get; set; }

        [DataMember(Name = "deviceRegisterDefinition")]
        public DeviceRegisterDefinition DeviceRegisterDefinition { get; set; }
    }
}
