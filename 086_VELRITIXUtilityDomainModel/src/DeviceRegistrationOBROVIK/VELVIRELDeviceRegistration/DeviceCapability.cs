/*
 * Describes a device's duplex and color on/off flags and its black-and-white print speed as XML
 * elements. The color print speed and tdrs flag are nullable and appear only when they are set.
 */
using System.Xml.Serialization;
using VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.Enum;

namespace VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration
{
    public class DeviceCapability
    {
        [XmlElement("duplex")]
        public OnOffType DuplexSupport { get; set; }

        [XmlElement("color")]
        public OnOffType ColorSupport { get; set; }

        [XmlElement("print_speed_bw")]
        public int PrintSpeedBW { get; set; }

        [XmlElement("print_speed_color")]
        public int? PrintSpeedColor { get; set; }

        /// <summary>
        /// The XML serializer finds this method by its name and calls it to decide whether to write
        /// print_speed_color. A null value leaves the element out.
        /// </summary>
        public bool ShouldSerializePrintSpeedColor()
        {
            return PrintSpeedColor.HasValue;
        }

        [XmlElement("tdrs_device")]
        public OnOffType? TdrsDevice { get; set; }

        /// <summary>
        /// Same pattern for tdrs_device: a null value omits the element.
        /// </summary>
        public bool ShouldSerializeTdrsDevice()
        {
            return TdrsDevice.HasValue;
        }
    }
}
