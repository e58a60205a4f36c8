using System.Collections.Generic;
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.TaskManager;

namespace VELRITIX.Manager.Rule.Model
{
    /// <summary>
    /// Target of a task fired by an account counter rule: the device plus the account and its
    /// counters (names, values, limits and status, in the same order).
    /// </summary>
    [DataContract(Name = "operationTarget")]
    public class AccountCounterOperationTarget : OperationTarget
    {
        [DataMember(Name = "accountId")]
        public string AccountId { get; set; }

        [DataMember(Name = "accountName")]
        public string AccountName { get; set; }

        [DataMember(Name = "accountCounterNames")]
        public IEnumerable<string> AccountCounterNames { get; set; }

        [DataMember(Name = "accountCounterValues")]
        public IEnumerable<string> AccountCounterValues { get; set; }

        [DataMember(Name = "accountCounterLimits")]
        public IEnumerable<string> AccountCounterLimits { get; set; }

        [DataMember(Name = "accountCounterStatus")]
        public IEnumerable<string> AccountCounterStatus { get; set; }
    }
}
