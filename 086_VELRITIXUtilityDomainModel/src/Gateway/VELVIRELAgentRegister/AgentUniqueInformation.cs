/*
 * Holds strings that identify one agent: its serial number, MAC address, phone number, description
 * and asset number. XmlSerializer maps each one to a snake_case XML element. A null value writes
 * no element, and a missing element reads back as null.
 */
namespace VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister
{
    using System.Xml.Serialization;

    /// <summary>
    /// XmlSerializer uses the implicit public parameterless constructor and the public get/set
    /// pairs. Each property only reads or writes its backing field, with no checks.
    /// </summary>
    public class AgentUniqueInformation
    {
        private string serialNumber;
        private string macAddress;
        private string phoneNumber;
        private string description;
        private string assetNumber;

        [XmlElement("serial_number")]
        public string SerialNumber { get => this.serialNumber; set => this.serialNumber = value; }

        [XmlElement("mac_address")]
        public string MacAddress { get => this.macAddress; set => this.macAddress = value; }

        [XmlElement("phone_number")]
        public string PhoneNumber { get => this.phoneNumber; set => this.phoneNumber = value; }

        [XmlElement("description")]
        public string Description { get => this.description; set => this.description = value; }

        [XmlElement("asset_number")]
        public string AssetNumber { get => this.assetNumber; set => this.assetNumber = value; }
    }
}
