/*
 * Carries a device-list filter request through DataContract serialization: a sequence of filters
 * on ColumnsTypes under "filters", and a boolean under "matchAllCriteria".
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Web;

namespace VELRITIX.Utility.DomainModel.DeviceList
{
    using OBROVIK.Utility.DomainModel.Search;

    [DataContract(Name = "constraint")]
    public class Constraint
    {
        [DataMember(Name = "filters")]
        public IEnumerable<Filter<ColumnsTypes>> Filters { get; set; }

        [DataMember(Name = "matchAllCriteria")]
        public bool MatchAllCriteria { get; set; }
    }
}
