/*
 * Serializable filter set used by DynamicViewModel: a sequence of filters, each keyed by an
 * AccountColumnsTypes column, plus a boolean flag serialized as "matchAllCriteria".
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using OBROVIK.Utility.DomainModel.Search;
using VELRITIX.Utility.DomainModel.JobAccounting.Enums;

namespace VELRITIX.Utility.DomainModel.JobAccounting
{
    [DataContract(Name = "constraint")]
    public class Constraint
    {
        [DataMember(Name = "filters")]
        public IEnumerable<Filter<AccountColumnsTypes>> Filters { get; set; }
        
        [DataMember(Name = "matchAllCriteria")]
        
        public bool MatchAllCriteria { get; set; }
    }
}
