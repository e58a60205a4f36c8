using System.Collections.Generic;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.RuleManager;
/// <summary>
/// Account Counter Property Event.
/// Changed device account counters: per account its id and name, and per account the counters'
/// names, values, limits and status, in the same order.
/// </summary>
[DataContract(Name = "accountCounterPropertyEvent")]
public class AccountCounterPropertyEvent : PropertyEvent
{
    [DataMember(Name = "accountId")]
    public IEnumerable<string> AccountId { get; set; }

    [DataMember(Name = "accountName")]
    public IEnumerable<string> AccountName { get; set; }

    [DataMember(Name = "accountCounterNames")]
    public IEnumerable<IEnumerable<string>> AccountCounterNames { get; set; }

    [DataMember(Name = "accountCounterValues")]
    public IEnumerable<IEnumerable<string>> AccountCounterValues { get; set; }

    [DataMember(Name = "accountCounterLimits")]
    public IEnumerable<IEnumerable<string>> AccountCounterLimits { get; set; }

    [DataMember(Name = "accountCounterStatus")]
    public IEnumerable<IEnumerable<string>> AccountCounterStatus { get; set; }
}
