/*
 * Holds a toner's RFID record, mixing raw byte fields with text fields and unsigned counts.
 */
using System.Xml.Serialization;

namespace VELRITIX.Utility.DomainModel.Consumables.VELVIRELConsumableDefinition;

public class TonerRFIDInformation
{
    /// <summary>
    /// XmlSerializer writes each byte array as base64 text, so vendor code, destination code and
    /// empty information all appear encoded in the XML.
    /// </summary>
    [XmlElement("vendor_code")]
    public byte[] VendorCode { get; set; }

    [XmlElement("destination_code")]
    public byte[] DestinationCode { get; set; }

    [XmlElement("toner_name")]
    public string TonerName { get; set; }

    [XmlElement("lot_number")]
    public string LotNumber { get; set; }

    [XmlElement("max_capacity")]
    public uint MaxCapacity { get; set; }

    [XmlElement("empty_information")]
    public byte[] EmptyInformation { get; set; }

    [XmlElement("refill_counter")]
    public uint RefillCounter { get; set; }

    [XmlElement("serial_number")]
    public string SerialNumber { get; set; }
}
