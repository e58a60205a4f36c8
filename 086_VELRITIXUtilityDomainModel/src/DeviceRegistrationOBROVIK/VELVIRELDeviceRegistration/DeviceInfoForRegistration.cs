/*
 * Bundles a device id, its properties and a gateway configuration object into one XML registration
 * entry. The configuration type is fully qualified because no using imports its namespace.
 */
using System.Xml.Serialization;

namespace VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration
{
    public class DeviceInfoForRegistration
    {
        [XmlElement("device_id")]
        public string DeviceId { get; set; }

        [XmlElement("device_properties")]
        public DeviceProperties DeviceProperties { get; set; }

        [XmlElement("device_configuration")]
        public NetGW.Utility.DomainModel.Gateway.VELVIRELHttpInterface.DeviceConfiguration DeviceConfiguration { get; set; }
    }
}
