using System.Collections.Generic;
using VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration.Enum;

namespace VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration
{
    /// <summary>
    /// Each list is written as repeated elements named after its attribute, directly under this
    /// element, with no wrapper. Element names must match the service schema exactly as written. A
    /// null list writes nothing.
    /// </summary>
    public class UnitConfiguration
    {
        [System.Xml.Serialization.XmlElement("input_information")]
        public List<InputInformation> InputInformation { get; set; }

        [System.Xml.Serialization.XmlElement("output_option_information")]
        public List<OutputOptionInformation> OutputOptionInformation { get; set; }

        [System.Xml.Serialization.XmlElement("toner_information")]
        public List<TonerConfiguration> TonerInformation { get; set; }

        [System.Xml.Serialization.XmlElement("scanner_information")]
        public List<ScannerInformation> ScannerInformation { get; set; }

        [System.Xml.Serialization.XmlElement("memory_device_information")]
        public List<MemoryDeviceInformation> MemoryDeviceInformation { get; set; }

        [System.Xml.Serialization.XmlElement("funtionality_information")]
        public List<FunctionalityInformation> FunctionalityInformation { get; set; }

        /// <summary>
        /// Enum values are written directly, one usb_device_information element per value.
        /// </summary>
        // No file names the values of this type, and the XML serializer writes an enum by name
        // only: it is not written (a type without names would fail the whole request).
        [System.Xml.Serialization.XmlIgnore]
        [System.Xml.Serialization.XmlElement("usb_device_information")]
        public List<USBDeviceType> USBDeviceInformation { get; set; }

        [System.Xml.Serialization.XmlElement("default_unit_information")]
        public List<DefaultUnitInformation> DefaultUnitInformation { get; set; }
    }
}
