/*
 * Gathers eight optional string identifiers and labels for one device. These range from hardware
 * ids such as the serial number and MAC address to administrative ones such as location and asset
 * number. Each element is written only when its value is set, and it reads back as null when
 * absent. Nothing here checks the format of any value.
 */
namespace VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration
{
    public class UniqueInformation
    {
        [System.Xml.Serialization.XmlElement("serial_number")]
        public string? SerialNumber { get; set; }

        [System.Xml.Serialization.XmlElement("mac_address")]
        public string? MacAddress { get; set; }

        [System.Xml.Serialization.XmlElement("pnp_id")]
        public string? PnpId { get; set; }

        [System.Xml.Serialization.XmlElement("host_name")]
        public string? HostName { get; set; }

        [System.Xml.Serialization.XmlElement("location")]
        public string? Location { get; set; }

        [System.Xml.Serialization.XmlElement("description")]
        public string? Description { get; set; }

        [System.Xml.Serialization.XmlElement("equipment_id")]
        public string? EquipmentId { get; set; }

        [System.Xml.Serialization.XmlElement("asset_number")]
        public string? AssetNumber { get; set; }
    }
}
