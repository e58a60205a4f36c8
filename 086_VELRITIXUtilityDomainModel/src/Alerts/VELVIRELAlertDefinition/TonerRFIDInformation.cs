/*
 * RFID details of a toner: vendor code, destination code and empty information as raw bytes, name,
 * lot and serial numbers as strings, and maximum capacity and refill count as unsigned ints.
 */
#region Using Directives

using System.Xml.Serialization;

#endregion

namespace VELRITIX.Utility.DomainModel.Alerts.VELVIRELAlertDefinition;

public class TonerRFIDInformation
{
    /// <summary>
    /// XmlSerializer writes byte arrays as base64 text by default.
    /// </summary>
    [XmlElement(ElementName = "vendor_code")]
    public byte[] VendorCode { get; set; }

    [XmlElement(ElementName = "destination_code")]
    public byte[] DestinationCode { get; set; }

    [XmlElement(ElementName = "toner_name")]
    public string TonerName { get; set; }

    [XmlElement(ElementName = "lot_number")]
    public string LotNumber { get; set; }

    [XmlElement(ElementName = "max_capacity")]
    public uint MaxCapacity { get; set; }

    [XmlElement(ElementName = "empty_information")]
    public byte[] EmptyInformation { get; set; }

    [XmlElement(ElementName = "refill_counter")]
    public uint RefillCounter { get; set; }

    [XmlElement(ElementName = "serial_number")]
    public string SerialNumber { get; set; }
}
