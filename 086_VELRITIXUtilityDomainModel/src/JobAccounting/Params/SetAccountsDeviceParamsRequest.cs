/*
 * Request contract that applies one account, given as integer-keyed property values, to devices to
 * add and devices to remove. Each device is identified by ID, IP address, model name and serial
 * number.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.JobAccounting.Params
{
    [DataContract(Name = "setAccountsDeviceParamsRequest")]
    public class SetAccountsDeviceParamsRequest
    {
        [DataMember(Name = "taskName")]
        public string TaskName { get; set; }

        [DataMember(Name = "account")]
        public Dictionary<int, string> Account { get; set; }

        [DataMember(Name = "addDevices")]
        public List<DeviceInfo> AddDevices { get; set; }

        [DataMember(Name = "removeDevices")]
        public List<DeviceInfo> RemoveDevices { get; set; }

        public bool IsValid()
        {
            if (string.IsNullOrWhiteSpace(TaskName))
                return false;

            // Fails when neither list holds a device. A null or empty AddDevices paired with a
            // RemoveDevices of one entry passes, and so does the reverse.
            if (AddDevices == null && RemoveDevices == null ||
                (AddDevices == null || AddDevices.Any() == false) && (RemoveDevices == null || RemoveDevices.Any() == false))
                return false;

            if (Account == null || Account.Any() == false)
                return false;

            // All three keys 4353, 4354 and 4355 must be present; extra keys are allowed, and the
            // values under these keys are not checked.
            if (ContainsColumn(4353) && ContainsColumn(4354) &&
                ContainsColumn(4355))
                return true;

            return false;

            // Reads Account without a null check, which holds only because the check above has
            // already returned for a null map.
            bool ContainsColumn(int column)
            {
                return Account.ContainsKey(column);
            }
        }
    }

    public class DeviceInfo
    {
        [DataMember(Name = "id")]
        public string Id { get; set; }

        [DataMember(Name = "ipAddress")]
        public string IpAddress { get; set; }

        [DataMember(Name = "modelName")]
        public string ModelName { get; set; }

        [DataMember(Name = "serialNumber")]
        public string SerialNumber { get; set; }
    }
}
