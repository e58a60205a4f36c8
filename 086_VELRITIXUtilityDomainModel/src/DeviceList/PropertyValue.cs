using System.Runtime.Serialization;

namespace VELRITIX.Utility.DomainModel.DeviceList
{
    /// <summary>
    /// Represents a column value of a device.
    /// </summary>
    [DataContract]
    public class PropertyValue
    {
        /// <summary>
        /// Id holds an enumeration value and Value holds the displayed text of the column.
        /// </summary>
        private int id;
        private string value;

        /// <summary>
        /// Gets or sets an enumeration.
        /// </summary>
        [DataMember(Name = "id")]
        public int Id { get { return this.id; } set { this.id = value; } }

        /// <summary>
        /// Gets or sets a column value.
        /// </summary>
        [DataMember(Name = "value")]
        public string Value { get { return this.value; } set { this.value = value; } }
    }
}
