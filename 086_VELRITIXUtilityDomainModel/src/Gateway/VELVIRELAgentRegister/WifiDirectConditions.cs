/*
 * Describes the Wi-Fi Direct state of a device for XML, with its device name, SSID, security type,
 * pre-shared key, channel and the clients connected to it. WifiDirectInformation nests this block
 * under wifi_direct_conditions.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister
{
    public class WifiDirectConditions
    {

        #region Private field declaration

        private string deviceName;

        private string ssid;

        private VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister.Enum.WirelessLANSecurityType security;

        /// <summary>
        /// The key is carried as plain text inside the XML element.
        /// </summary>
        private string preSharedKey;

        private int channel;

        private List<WifiDirectConnectedClient> connectedClient;

        #endregion Private field declaration

        #region Public property declaration

        [XmlElement("device_name")]
        public string DeviceName
        {

            get { return this.deviceName; }

            set { this.deviceName = value; }

        }

        [XmlElement("ssid")]
        public string SSID
        {

            get { return this.ssid; }

            set { this.ssid = value; }

        }

        [XmlElement("security")]
        public VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister.Enum.WirelessLANSecurityType Security
        {

            get { return this.security; }

            set { this.security = value; }

        }

        [XmlElement("pre_shared_key")]
        public string PreSharedKey
        {

            get { return this.preSharedKey; }

            set { this.preSharedKey = value; }

        }

        /// <summary>
        /// An absent channel element leaves the value at 0, which cannot be told apart from an
        /// explicit 0.
        /// </summary>
        [XmlElement("channel")]
        public int Channel
        {

            get { return this.channel; }

            set { this.channel = value; }

        }

        /// <summary>
        /// With XmlElement on a list, each client becomes its own connected_client element with no
        /// wrapper, so two clients give two sibling connected_client elements.
        /// </summary>
        [XmlElement("connected_client")]
        public List<WifiDirectConnectedClient> ConnectedClient
        {

            get { return this.connectedClient; }

            set { this.connectedClient = value; }

        }

        #endregion Public property declaration
    }
}
