/*
 * Device list request in which each search column is paired by position with a search value and a
 * condition.
 */
#region Using Directives

using Microsoft.AspNetCore.Mvc;

#endregion

namespace VELRITIX.Utility.DomainModel.DeviceList.Deprecated
{
    public class AdvancedSearchRequest : GetDevicesBaseRequest
    {
        [FromQuery(Name = "searchColumns")]
        public ColumnsTypes[] SearchColumns { get; set; }

        public override bool IsValid()
        {
            // All three arrays must be present with equal lengths, so two columns with two values
            // but one condition fails.
            return base.IsValid() && SearchColumns != null
                   && SearchValues != null && Conditions != null
                   && SearchColumns.Length == SearchValues.Length
                   && SearchColumns.Length == Conditions.Length;
        }
    }
}
