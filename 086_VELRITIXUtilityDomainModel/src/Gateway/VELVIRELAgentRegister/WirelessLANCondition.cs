/*
 * Describes the state of a wireless LAN link for XML: connection status, SSID, security type,
 * channel and signal strength. WirelessLANInformation nests it under wireless_lan_conditions.
 */
using System;
using System.Xml.Serialization;

namespace VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister
{
    public class WirelessLANCondition
    {
        #region Private field declaration

        /// <summary>
        /// Not nullable, so an absent connection_status element yields the enum's zero member.
        /// </summary>
        private VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister.Enum.WirelessLANConnectionStatusType connectionStatus;

        private string ssid;

        private VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister.Enum.WirelessLANSecurityType security;

        private int channel;

        /// <summary>
        /// The signal value is kept as a string, so no numeric parsing or range check takes place.
        /// </summary>
        private string rssiValue;

        #endregion Private field declaration

        #region Public property declaration

        [XmlElement("connection_status")]
        public VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister.Enum.WirelessLANConnectionStatusType ConnectionStatus
        {

            get { return this.connectionStatus; }

            set { this.connectionStatus = value; }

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

        [XmlElement("channel")]
        public int Channel
        {

            get { return this.channel; }

            set { this.channel = value; }

        }

        /// <summary>
        /// The property name is lower-case rssi, backed by rssiValue; the element name comes from
        /// the attribute, so renaming the property leaves the XML unchanged.
        /// </summary>
        [XmlElement("rssi")]
        public string rssi
        {

            get { return this.rssiValue; }

            set { this.rssiValue = value; }

        }

        #endregion Public property declaration
    }
}
