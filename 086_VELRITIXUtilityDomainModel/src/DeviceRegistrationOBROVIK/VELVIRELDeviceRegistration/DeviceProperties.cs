using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration
{
    /// <summary>
    /// Device properties written inside the device element. A null reference-type property is left
    /// out when serialized, but value-type properties such as TimeZone and the enums are always
    /// written, so an unset one goes out as its default.
    /// </summary>
    public class DeviceProperties
    {
        /// <summary>
        /// Device Type as like (MFP, Copier).
        /// </summary>
        [XmlElement("device_type")]
        public Enum.DeviceType DeviceType { get; set; }

        /// <summary>
        /// Vendor Name
        /// </summary>
        [XmlElement("vendor_name")]
        public string VendorName { get; set; }

        /// <summary>
        /// Model Name of the device.
        /// For ex: Product Name: DC4 Copy_5.
        /// </summary>
        [XmlElement("product_name")]
        public ProductName ProductName { get; set; }

        /// <summary>
        /// Complete information about different version of the device software.
        /// </summary>
        [XmlElement("version_information")]
        public List<VersionInformation> VersionInformation { get; set; }

        /// <summary>
        /// This element shows unique information about the device.
        /// </summary>
        [XmlElement("unique_information")]
        public UniqueInformation UniqueInformation { get; set; }

        /// <summary>
        /// Each list item becomes its own repeated network_information element with no wrapper,
        /// because XmlElement is applied to the list. A null list writes nothing, and an empty list
        /// also writes nothing.
        /// </summary>
        [XmlElement("network_information")]
        public List<NetworkInformation> NetworkInformation { get; set; }

        /// <summary>
        /// Device capabilities related to LAN, WLAN speed etc.
        /// </summary>
        [XmlElement("capabilities")]
        public DeviceCapability DeviceCapability { get; set; }

        /// <summary>
        /// How the gateway reaches the device; sent with every registration.
        /// </summary>
        [XmlElement("gateway_information")]
        public GatewayInformation GatewayInformation { get; set; }

        /// <summary>
        /// Time zone of the device in minutes.
        /// </summary>
        [XmlElement("time_zone")]
        public int TimeZone { get; set; }

        /// <summary>
        /// Unit configuration of the device.
        /// </summary>
        [XmlElement("unit_configuration")]
        public UnitConfiguration UnitConfiguration { get; set; }

        /// <summary>
        /// Default display language configured on the device.
        /// </summary>
        [XmlElement("display_language")]
        public Enum.DisplayLanguage DisplayLanguage { get; set; }

        /// <summary>
        /// List of setting that are supported on the different setting page of the application.
        /// 
        /// Prameter should be Enum.SettingCategoryInformationType
        /// </summary>
        // No file names the values of this type, and the XML serializer writes an enum by name
        // only: it is not written (a type without names would fail the whole request).
        [XmlIgnore]
        [XmlElement("supported_setting_category")]
        public List<Enum.SettingCategoryInformationType> SupporttedSettingCategory { get; set; }
    }
}
