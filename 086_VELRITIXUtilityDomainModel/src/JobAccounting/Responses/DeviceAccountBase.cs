/*
 * Identifying fields shared by account responses, serialized under the contract name
 * deviceAccountBase, each under the wire name its DataMember attribute sets; DeviceAccount
 * inherits and fills them.
 */
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.JobAccounting.Responses
{
    [DataContract(Name = "deviceAccountBase")]
    public class DeviceAccountBase
    {

        #region Properties
        [DataMember(Name = "accountId")]
        public string AccountId { get; set; }
        [DataMember(Name = "accountName")]
        public string AccountName { get; set; }
        [DataMember(Name = "accountSubName")]
        public string AccountSubName { get; set; }

        #endregion

    }
}
