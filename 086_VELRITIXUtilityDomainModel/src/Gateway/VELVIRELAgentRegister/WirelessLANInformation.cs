/*
 * Pairs the wireless LAN on or off mode with its condition block, which NetworkInformation carries
 * under wireless_lan_information.
 */
using System;
using System.Xml.Serialization;

namespace VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister
{
    public class WirelessLANInformation
    {
        #region Private field declaration

        private VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister.Enum.OnOffType wirelessLANMode;

        private WirelessLANCondition wirelessLANCondition;

        #endregion Private field declaration

        #region Public property declaration

        [XmlElement("wireless_lan_mode")]
        public VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister.Enum.OnOffType WirelessLANMode
        {


            get { return this.wirelessLANMode; }

            set { this.wirelessLANMode = value; }

        }

        /// <summary>
        /// The element name is the plural wireless_lan_conditions while the type and property are
        /// singular, and the XML must use the plural.
        /// </summary>
        [XmlElement("wireless_lan_conditions")]
        public WirelessLANCondition WirelessLANCondition
        {

            get { return this.wirelessLANCondition; }

            set { this.wirelessLANCondition = value; }

        }

        #endregion Public property declaration
    }
}
