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
