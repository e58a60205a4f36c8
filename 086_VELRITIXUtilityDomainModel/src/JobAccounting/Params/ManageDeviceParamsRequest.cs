/*
 * Request contract naming a task, the target device IDs and a ManageDeviceType; unlike the other
 * contracts here, its serialized name begins with a capital letter.
 */
using VELRITIX.Utility.DomainModel.JobAccounting.Constants;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.JobAccounting.Params
{
    [DataContract(Name = "ManageDeviceParamsRequest")]
    public class ManageDeviceParamsRequest
    {
        [DataMember(Name = "taskName")]
        public string TaskName { get; set; }

        [DataMember(Name = "deviceIds")]
        public string[] DeviceIds { get; set; }

        [DataMember(Name = "manageDeviceType")]
        public ManageDeviceType ManageDeviceType { get; set; }
    }
}
