#region Using Directives

using System.Collections.Generic;

using Microsoft.AspNetCore.Mvc;

#endregion

namespace VELRITIX.Utility.DomainModel.DeviceList.Deprecated
{

    /// <summary>
    /// Get devices with specific columns request model.
    /// </summary>
    /// <seealso cref="VELRITIX.Utility.DomainModel.DeviceList.Deprecated.GetDevicesRequest" />
    public class GetDevicesWithSpecificColumnsRequest : GetDevicesRequest
    {

        /// <summary>
        /// Gets or sets the columns.
        /// </summary>
        /// <value>
        /// The columns.
        /// </value>
        [FromQuery(Name = "columns")]
        public IEnumerable<ColumnsTypes> Columns { get; set; }

        /// <inheritdoc />
        public override bool IsValid()
        {
            // Null columns fail; an empty list passes.
            return base.IsValid() && Columns != null;
        }
    }
}
