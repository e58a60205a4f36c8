/*
 * Request contract naming a task, target devices, an isDeviceProperties flag and the accounts
 * involved. IsValid requires only a non-empty Accounts list, so a null or empty DeviceIds array
 * still passes.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.JobAccounting.Params
{
    public class ResetCountersParamsRequest
    {
        [DataMember(Name = "taskName")]
        public string TaskName { get; set; }

        [DataMember(Name = "deviceIds")]
        public string[] DeviceIds { get; set; }

        [DataMember(Name = "isDeviceProperties")]
        public bool IsDeviceProperties { get; set; }

        [DataMember(Name = "accounts")]
        public List<UiAccountProp> Accounts { get; set; }

        public bool IsValid()
        {
            if (Accounts == null || !Accounts.Any())
                return false;

            return true;
        }
    }
}
