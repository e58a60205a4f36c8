/*
 * Carries a toner's RFID data as XML. The codes and the empty information are byte arrays, the
 * names and numbers are strings, and the capacity and refill count are unsigned ints, which are
 * always written, 0 included.
 */
namespace VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration
{
    public class TonerRFIDInformation
    {
        /// <summary>
        /// XmlSerializer writes each byte array as base64 text, so three bytes become four
        /// characters. A null array is not written.
        /// </summary>
        [System.Xml.Serialization.XmlElement("vendor_code")]
        public byte[] VendorCode { get; set; }

        [System.Xml.Serialization.XmlElement("destination_code")]
        public byte[] DestinationCode { get; set; }

        [System.Xml.Serialization.XmlElement("toner_name")]
        public string TonerName { get; set; }

        [System.Xml.Serialization.XmlElement("lot_number")]
        public string? LotNumber { get; set; }

        [System.Xml.Serialization.XmlElement("max_capacity")]
        public uint MaxCapacity { get; set; }

        [System.Xml.Serialization.XmlElement("empty_information")]
        public byte[] EmptyInformation { get; set; }

        [System.Xml.Serialization.XmlElement("refill_counter")]
        public uint RefillCounter { get; set; }

        [System.Xml.Serialization.XmlElement("serial_number")]
        public string SerialNumber { get; set; }
    }
}
