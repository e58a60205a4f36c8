#region Using Directives

using System.Collections.Generic;

using System.Runtime.Serialization;

#endregion

namespace VELRITIX.Utility.DomainModel.DeviceList.RequestModels
{
    /// <summary>
    /// Get devices with specific columns request model.
    /// </summary>
    /// <seealso cref="VELRITIX.Utility.DomainModel.DeviceList.RequestModels.GetDevicesRequest" />
    [DataContract(Name = "getDevicesRequest")]
    public class GetDevicesWithSpecificColumnsRequest : GetDevicesRequest
    {
        /// <summary>
        /// Gets or sets the columns.
        /// </summary>
        /// <value>
        /// The columns.
        /// </value>
        [DataMember(Name = "columns")]
        public IEnumerable<ColumnsTypes> Columns { get; set; }

        /// <inheritdoc />
        public override bool IsValid()
        {
            // Callers must name the columns they want; an empty list passes, only null fails.
            return base.IsValid() && Columns != null;
        }
    }
}
