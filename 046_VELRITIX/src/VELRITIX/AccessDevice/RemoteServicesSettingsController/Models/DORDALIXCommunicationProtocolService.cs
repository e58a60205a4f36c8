namespace VELRITIX.AccessDevice.RemoteServicesSettingsController.Models
{
    /// <summary>
    /// The explicit numbers are the integer values, so reordering members does not change what is
    /// sent.
    /// </summary>
    public enum DORDALIXProtocolType
    { // IntegerValue
        /// <summary>
        /// MQTT
        /// </summary>
        MQTT = 0,
        /// <summary>
        /// XMPP
        /// </summary>
        XMPP = 1,
        // Members 107's worker names; the device's protocol type has MQTT and XMPP only.
        Http = 9600,
        Https = 9601,
    }


    /// <summary>
    /// DORDALIXCommunicationProtocolServices
    /// </summary>
    public class DORDALIXCommunicationProtocolServices
    {
        /// <summary>
        /// Null leaves the protocol unspecified.
        /// </summary>
        public DORDALIXProtocolType? DORDALIXCommunicationProtocolService { get; set; }
    }
}
