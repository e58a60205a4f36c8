/*
 * Binds paging, sorting and search fields from the query string. An absent parameter keeps its
 * default: page 1, 20 devices per page, "ASC" and all criteria matched.
 */
#region Using Directives

using Condition = OBROVIK.Utility.DomainModel.Search.Condition;
using Microsoft.AspNetCore.Mvc;

#endregion

namespace VELRITIX.Utility.DomainModel.DeviceList.Deprecated
{
    /// <summary>
    /// Service method modelGetDevicesRequest
    /// </summary>
    public class GetDevicesBaseRequest
    {
        [FromQuery(Name = "pageNumber")]
        public int PageNumber { get; set; } = 1;

        [FromQuery(Name = "devicesPerPage")]
        public int DevicesPerPage { get; set; } = 20;

        [FromQuery(Name = "sortColumn")]
        public ColumnsTypes SortColumn { get; set; }

        [FromQuery(Name = "order")]
        public string Order { get; set; } = "ASC";

        [FromQuery(Name = "searchValues")]
        public string[] SearchValues { get; set; }

        [FromQuery(Name = "conditions")]
        public Condition[] Conditions { get; set; }

        [FromQuery(Name = "matchAllCriteria")]
        public bool MatchAllCriteria { get; set; } = true;

        public virtual bool IsValid()
        {
            // Only paging is checked here, so Order and the search arrays are left to derived
            // classes, which add their checks on top of this result.
            return PageNumber > 0 && DevicesPerPage > 0;
        }
    }
}
