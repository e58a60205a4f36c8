/*
 * Request contract with a task name, a device ID and setting values keyed by integer ID. IsValid
 * passes any non-empty Values map and leaves the task and device unchecked.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.JobAccounting.Params
{
    [DataContract(Name = "setDeviceAccountSettingsParams")]
    public class SetDeviceAccountSettingsParams
    {
        [DataMember(Name = "taskName")]
        public string TaskName { get; set; }

        [DataMember(Name = "deviceId")]
        public string DeviceId { get; set; }

        [DataMember(Name = "values")]
        public Dictionary<int, string> Values { get; set; }

        public bool IsValid()
        {
            if (Values == null || !Values.Any())
                return false;

            return true;
        }
    }
}
