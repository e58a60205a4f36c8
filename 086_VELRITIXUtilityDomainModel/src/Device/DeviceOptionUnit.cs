using System.Runtime.Serialization;
using VELRITIX.Utility.DomainModel.DeviceList;

namespace VELRITIX.Utility.DomainModel.Device
{
    /// <summary>
    /// Represents the device option unit
    /// </summary>
    [DataContract(Name = "deviceOptionUnit")]
    public class DeviceOptionUnit
    {
        /// <summary>
        /// Name of the unit
        /// </summary>
        [DataMember(Name = "name")]
        public string Name { get; set; }
        /// <summary>
        /// Category of the units
        /// </summary>
        [DataMember(Name = "category")]
        public string Category { get; set; }
        /// <summary>
        /// Type of the unit
        /// </summary>
        [IgnoreDataMember]
        public OptionUnitType? Type { get; set; }
        /// <summary>
        /// Maximum capacity of the unit
        /// </summary>
        [IgnoreDataMember]
        public int? MaxCapacity { get; set; }
    }
}
