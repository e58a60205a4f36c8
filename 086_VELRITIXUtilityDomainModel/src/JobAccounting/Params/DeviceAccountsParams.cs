/*
 * Request contract naming a task and one device, with a list of accounts whose property values are
 * keyed by integer ID.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.JobAccounting.Params
{
    [DataContract(Name = "deviceAccountsParams")]
    public class DeviceAccountsParams
    {
        [DataMember(Name = "taskName")]
        public string TaskName { get; set; }

        [DataMember(Name = "deviceId")]
        public string DeviceId { get; set; }

        [DataMember(Name = "isDeviceProperties")]
        public bool IsDeviceProperties { get; set; }

        [DataMember(Name = "accounts")]
        public List<UiAccountProp> Accounts { get; set; }

        /// <summary>
        /// Only the account list is checked: null or empty fails, while TaskName, DeviceId and each
        /// account's contents are not examined.
        /// </summary>
        public bool IsValid()
        {
            if (Accounts == null || !Accounts.Any())
                return false;

            return true;
        }
    }

    public class UiAccountProp
    {
        [DataMember(Name = "id")]
        public string Id { get; set; }

        /// <summary>
        /// Maps integer property keys to their values as strings.
        /// </summary>
        [DataMember(Name = "values")]
        public Dictionary<int, string> Values { get; set; }
    }
}
