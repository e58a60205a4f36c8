using System.Collections.Generic;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.DeviceList
{
    /// <summary>
    /// Represents the page of devices in the filter result.
    /// </summary>
    [DataContract(Name = "devicePage")]
    public class DevicePage
    {
        /// <summary>
        /// TotalNumber counts every device matching the filter, so it can exceed the number of Rows
        /// in this page.
        /// </summary>
        private IEnumerable<DeviceRow> rows;
        /// <summary>
        /// Zero means the filter matched no devices; Rows may then be empty or null.
        /// </summary>
        private int totalNumber;

        /// <summary>
        /// Gets or sets a list of devices in the page.
        /// </summary>
        [DataMember(Name = "rows")]
        public IEnumerable<DeviceRow> Rows { get { return this.rows; } set { this.rows = value; } }

        /// <summary>
        /// Gets or sets a total number of devices in the filter.
        /// </summary>
        [DataMember(Name = "totalNumber")]
        public int TotalNumber { get { return this.totalNumber; } set { this.totalNumber = value; } }
    }
}
