using System.Collections.Generic;
using System.Runtime.Serialization;
using VELRITIX.Utility.DomainModel.Reports.Enums;
using Microsoft.AspNetCore.Mvc;
using OBROVIK.Utility.DomainModel.Search;

namespace VELRITIX.Utility.DomainModel.Reports
{
    /// <summary>
    /// Get report request.
    /// </summary>
    [DataContract(Name = "getReportRequest")]
    public sealed class GetReportRequest
    {
        /// <summary>
        /// Page number.
        /// </summary>
        [FromQuery(Name = "pageNumber")]
        public int? PageNumber { get; set; }

        /// <summary>
        /// Items per page.
        /// </summary>
        [FromQuery(Name = "itemsPerPage")]
        public int? ItemsPerPage { get; set; }

        /// <summary>
        /// Columns to search in.
        /// </summary>
        [FromQuery(Name = "searchColumns")]
        public IEnumerable<ReportGridColumn> SearchColumns { get; set; }

        /// <summary>
        /// Values to search for.
        /// </summary>
        [FromQuery(Name = "searchValues")]
        public IEnumerable<string> SearchValues { get; set; }

        /// <summary>
        /// Flag indicating whether all filters must match or some. True to indicate that all filters must match; false otherwise.
        /// </summary>
        [FromQuery(Name = "matchAllCriteria")]
        public bool MatchAllCriteria { get; set; } = true;

        /// <summary>
        /// Search conditions.
        /// </summary>
        [FromQuery(Name = "conditions")]
        public IEnumerable<Condition> Conditions { get; set; }

        /// <summary>
        /// Column to sort by.
        /// </summary>
        [FromQuery(Name = "sortByColumn")]
        public ReportGridColumn? SortByColumn { get; set; }

        /// <summary>
        /// Sort by ascending/descending.
        /// </summary>
        [FromQuery(Name = "sortOrder")]
        public SortingOrder? SortOrder { get; set; }
    }
}
