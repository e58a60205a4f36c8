/*
 * Request contract naming a device and a list of account IDs under ownAccounts; neither field is
 * checked here.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.JobAccounting.Params
{
    [DataContract(Name = "getOtherAccountsParamsRequest")]
    public class GetOtherAccountsParamsRequest
    {
        [DataMember(Name = "deviceId")]
        public string DeviceId { get; set; }

        [DataMember(Name = "ownAccounts")]
        public List<string> OwnAccounts { get; set; }
    }
}
