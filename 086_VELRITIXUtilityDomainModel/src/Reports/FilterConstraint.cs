using System.Collections.Generic;
using System.Runtime.Serialization;
using OBROVIK.Utility.DomainModel.Search;

namespace VELRITIX.Utility.DomainModel.Reports
{
    /// <summary>
    /// Filter constraints.
    /// </summary>
    /// <typeparam name="T">Entity type.</typeparam>
    [DataContract(Name = "constraint")]
    public sealed class FilterConstraint<T>
    {
        /// <summary>
        /// Filters to be applied.
        /// </summary>
        [DataMember(Name = "filters")]
        public IEnumerable<Filter<T>> Filters { get; set; }

        /// <summary>
        /// Flag indicating whether all filters must match. 
        /// True to indicate that the filter will use "AND" logic; false for "OR" logic.
        /// </summary>
        [DataMember(Name = "matchAllCriteria")]
        public bool MatchAllCriteria { get; set; }
    }
}
