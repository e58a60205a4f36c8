using System.Collections.Generic;
using VELRITIX.Utility.DomainModel.DeviceList.Enums;

namespace VELRITIX.Utility.DomainModel.DeviceList
{
    /// <summary>
    /// Represents parameters to export devices with specified columns.
    /// </summary>
    public sealed class ExportDevicesWithColumns
    {
        /// <summary>
        /// Gets or sets a columns.
        /// </summary>
        public IEnumerable<ColumnsTypes> Columns { get; set; }

        /// <summary>
        /// Gets or sets a <see cref="ExportFormat"/>.
        /// </summary>
        public ExportFormat ExportFormat { get; set; }

        /// <summary>
        /// Gets or sets a value to export column names in a specified culture.
        /// </summary>
        public string ClientLocale { get; set; }

        /// <summary>
        /// Gets or sets an IDs of devices to export.
        /// </summary>
        public IEnumerable<string> DeviceIds { get; set; }
    }
}
