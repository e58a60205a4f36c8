/*
 * Represents one client attached over Wi-Fi Direct, given by MAC address and device name;
 * WifiDirectConditions repeats it for each connected client.
 */
using System.Xml.Serialization;

namespace VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister
{
    public class WifiDirectConnectedClient
    {
        #region Private field declaration

        /// <summary>
        /// Kept as a string, so no MAC address format is checked on read or write.
        /// </summary>
        private string clientMACAddress;

        private string clientDeviceName;

        #endregion Private field declaration

        #region Public property declaration

        [XmlElement("client_mac_address")]
        public string ClientMACAddress
        {

            get { return this.clientMACAddress; }

            set { this.clientMACAddress = value; }

        }

        [XmlElement("client_device_name")]
        public string ClientDeviceName
        {

            get { return this.clientDeviceName; }

            set { this.clientDeviceName = value; }

        }

        #endregion Public property declaration

    }
}
