/*
 * Links a device id to an account's id and name for a serialized response. All three strings are
 * marked Required, which only validation that reads data annotations enforces.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.JobAccounting.Responses
{
    [DataContract(Name = "accountSourceInfo")]
    public class AccountSourceInfo
    {
        [Required]
        [DataMember(Name = "deviceId")]
        public string DeviceId { get; set; }

        [Required]
        [DataMember(Name = "accountId")]
        public string AccountId { get; set; }

        [Required]
        [DataMember(Name = "accountName")]
        public string AccountName { get; set; }
    }
}
