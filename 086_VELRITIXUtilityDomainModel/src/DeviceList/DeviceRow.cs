using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.DeviceList
{
    /// <summary>
    /// Represents a row of the filter result
    /// </summary>
    [DataContract(Name = "row")]
    public class DeviceRow
    {
        /// <summary>
        /// The device id is the row key; Properties holds only the columns returned for this row.
        /// </summary>
        private string deviceId;
        /// <summary>
        /// Keyed by column type, so a row holds at most one value per column.
        /// </summary>
        private Dictionary<ColumnsTypes, PropertyValue> properties;

        /// <summary>
        /// Gets or sets an ID of the device.
        /// </summary>
        [Required]
        [DataMember(Name = "deviceId")]
        public string DeviceId { get { return this.deviceId; } set { this.deviceId = value; } }

        /// <summary>
        /// Gets or sets a dictionary containing a column type and a value of the column.
        /// </summary>
        [DataMember(Name = "properties")]
        public Dictionary<ColumnsTypes, PropertyValue> Properties { get { return this.properties; } set { this.properties = value; } }
    }
}
