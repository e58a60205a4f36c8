/*
 * Pairs the Wi-Fi Direct on or off mode with its conditions block, which NetworkInformation
 * carries under wifi_direct_information.
 */
using System;
using System.Xml.Serialization;

namespace VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister
{
    public class WifiDirectInformation
    {
        #region Private field declaration

        /// <summary>
        /// Not nullable, unlike the enums in NetworkInformation, so an absent element yields the
        /// enum's zero member.
        /// </summary>
        private VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister.Enum.OnOffType wifiDirectMode;

        private WifiDirectConditions wifiDirectConditions;

        #endregion Private field declaration

        #region Public property declaration

        [XmlElement("wifi_direct_mode")]
        public VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister.Enum.OnOffType WifiDirectMode
        {


            get { return this.wifiDirectMode; }

            set { this.wifiDirectMode = value; }

        }

        [XmlElement("wifi_direct_conditions")]
        public WifiDirectConditions WifiDirectConditions
        {

            get { return this.wifiDirectConditions; }

            set { this.wifiDirectConditions = value; }

        }

        #endregion Public property declaration
    }
}
