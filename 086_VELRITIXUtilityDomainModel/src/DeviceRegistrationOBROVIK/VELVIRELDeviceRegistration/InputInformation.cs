using System.Xml.Serialization;

namespace VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration
{
    /// <summary>
    /// Input tray. Name and AbsoluteName are left out when null. MaxCapacity is nullable so that an
    /// unknown capacity can be left out instead of being written as 0.
    /// </summary>
    public class InputInformation
    {
        /// <summary>
        /// Name of input tray.
        /// </summary>
        [XmlElement("name")]
        public string Name { get; set; }

        /// <summary>
        /// Absolute Name of input tray.
        /// </summary>
        [XmlElement("absolute_name")]
        public string AbsoluteName { get; set; }

        /// <summary>
        /// Maximum capacity of the input tray.
        /// </summary>
        [XmlElement("max_capacity")]
        public int? MaxCapacity { get; set; }

        /// <summary>
        /// Condition to serialize value returned from property MaxCapacity.
        /// If this returns false, that property will not be serialized.
        /// </summary>
        public bool ShouldSerializeMaxCapacity()
        {
            // XmlSerializer calls this by name convention before writing MaxCapacity. Returning
            // false drops the element, so null is never written as an empty or nil element.
            return MaxCapacity.HasValue;
        }
    }
}
