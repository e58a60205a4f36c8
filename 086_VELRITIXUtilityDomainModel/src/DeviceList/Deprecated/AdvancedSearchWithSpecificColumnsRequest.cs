/*
 * Extends the advanced search request with the set of columns to return.
 */
#region Using Directives

using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc;

#endregion

namespace VELRITIX.Utility.DomainModel.DeviceList.Deprecated
{
    public class AdvancedSearchWithSpecificColumnsRequest : AdvancedSearchRequest
    {
        [FromQuery(Name = "columns")]
        public IEnumerable<ColumnsTypes> Columns { get; set; }

        public override bool IsValid()
        {
            // Columns only has to be non-null, so an empty sequence still passes.
            return base.IsValid() && Columns != null;
        }
    }
}
