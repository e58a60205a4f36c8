/*
 * Device list request whose search is optional: either all three search arrays are sent with
 * matching lengths, or none is.
 */
#region Using Directives

using VELRITIX.Utility.DomainModel.DeviceList.Deprecated;
using Microsoft.AspNetCore.Mvc;
using VELRITIX.Utility.DomainModel;

#endregion

namespace VELRITIX.Utility.DomainModel.DeviceList.Deprecated
{
    /// <summary>
    /// Service method modelGetDevicesRequest
    /// </summary>
    public class GetDevicesRequest : GetDevicesBaseRequest
    {
        [FromQuery(Name = "searchColumns")]
        public SearchColumnTypes[] SearchColumns { get; set; }

        public override bool IsValid()
        {
            // Stays false for partial input, e.g. columns and values sent but conditions missing,
            // so such a request fails even when paging is valid.
            bool basicConditionsMet = false;
            // we have data for search
            if (SearchColumns != null && SearchValues != null && Conditions != null)
                basicConditionsMet = SearchColumns.Length == SearchValues.Length &&
                                     SearchColumns.Length == Conditions.Length;

            // all data are not present
            else if (SearchColumns == null && SearchValues == null && Conditions == null)
                basicConditionsMet = true;

            return base.IsValid() && basicConditionsMet;
        }
    }
}
