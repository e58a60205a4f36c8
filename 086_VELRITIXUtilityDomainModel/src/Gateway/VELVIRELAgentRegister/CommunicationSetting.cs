/*
 * Holds a flat set of device-connection options for XmlSerializer: print port, command-center
 * password, SNMP timeout, retries, mode, communities and v3 credentials, plus web-service SSL,
 * authentication mode and credentials. DiscoverySetting embeds one as its communication_setting
 * element. Properties only read and write their fields, so nothing here ties related options
 * together. For example, an authentication flag that is on does not require an authentication type
 * to be set.
 */
namespace VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister
{
    using System.Xml.Serialization;
    using VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister.Enum;

    /// <summary>
    /// SNMP and web-service settings used to reach devices. Value-type fields such as ports,
    /// timeouts and enums are always written, even when unset; the SNMP authentication and
    /// privacy types are left out when null.
    /// </summary>
    public class CommunicationSetting
    {
        /// <summary>
        /// A missing print_port reads back as 0, which cannot be told apart from an explicit 0.
        /// </summary>
        private int printPort;
        /// <summary>
        /// A null value omits the command_center_password element, and a missing element reads back
        /// as null.
        /// </summary>
        private string commandCenterPassword;
        /// <summary>
        /// Timeout and retries are plain ints with no range check, so zero or negative values pass
        /// through to the XML unchanged.
        /// </summary>
        private int snmpTimeout;
        private int snmpRetries;
        /// <summary>
        /// On read, an unknown enum name in the XML makes XmlSerializer throw
        /// InvalidOperationException.
        /// </summary>
        private SNMPProtocolModeType snmpProtocolMode;
        private string snmpReadCommunity;
        private string snmpWriteCommunity;
        private string snmpUsername;
        private string snmpPassword;
        private OnOffType snmpAuthentication;
        /// <summary>
        /// Nullable, so an unset authentication type differs from the enum member at 0. The
        /// separate snmpAuthentication on/off flag is not synced with it.
        /// </summary>
        private SNMPAuthenticationType? snmpAuthenticationType;
        private OnOffType snmpPrivacy;
        /// <summary>
        /// Nullable for the same reason as snmpAuthenticationType. The on/off flag in snmpPrivacy
        /// is set independently of it.
        /// </summary>
        private SNMPPrivacyType? snmpPrivacyType;
        private OnOffType wsUseSSL;
        private WSAuthenticationType wsAuthenticationType;
        private string wsUsername;
        private string wsPassword;

        [XmlElement("print_port")]
        public int PrintPort { get => this.printPort; set => this.printPort = value; }

        [XmlElement("command_center_password")]
        public string CommandCenterPassword { get => this.commandCenterPassword; set => this.commandCenterPassword = value; }

        [XmlElement("snmp_timeout")]
        public int SNMPTimeout { get => this.snmpTimeout; set => this.snmpTimeout = value; }

        [XmlElement("snmp_retries")]
        public int SNMPRetries { get => this.snmpRetries; set => this.snmpRetries = value; }

        [XmlElement("snmp_protocol_mode")]
        public SNMPProtocolModeType SNMPProtocolModeType { get => this.snmpProtocolMode; set => this.snmpProtocolMode = value; }

        [XmlElement("snmp_read_community")]
        public string SNMPReadCommunity { get => this.snmpReadCommunity; set => this.snmpReadCommunity = value; }

        [XmlElement("snmp_write_community")]
        public string SNMPWriteCommunity { get => this.snmpWriteCommunity; set => this.snmpWriteCommunity = value; }

        [XmlElement("snmp_username")]
        public string SNMPUsername { get => this.snmpUsername; set => this.snmpUsername = value; }

        [XmlElement("snmp_password")]
        public string SNMPPassword { get => this.snmpPassword; set => this.snmpPassword = value; }

        [XmlElement("snmp_authentication")]
        public OnOffType SNMPAuthentication { get => this.snmpAuthentication; set => this.snmpAuthentication = value; }

        [XmlElement("snmp_authentication_type")]
        public SNMPAuthenticationType? SNMPAuthenticationType { get => this.snmpAuthenticationType; set => this.snmpAuthenticationType = value; }

        [XmlElement("snmp_privacy")]
        public OnOffType SNMPPrivacy { get => this.snmpPrivacy; set => this.snmpPrivacy = value; }

        [XmlElement("snmp_privacy_type")]
        public SNMPPrivacyType? SNMPPrivacyType { get => this.snmpPrivacyType; set => this.snmpPrivacyType = value; }

        [XmlElement("ws_use_ssl")]
        public OnOffType WSUseSSL { get => this.wsUseSSL; set => this.wsUseSSL = value; }

        /// <summary>
        /// Renaming this property leaves the XML unchanged. Changing the attribute string
        /// ws_authentication_mode changes the element name that readers expect.
        /// </summary>
        [XmlElement("ws_authentication_mode")]
        public WSAuthenticationType WSAuthenticationType { get => this.wsAuthenticationType; set => this.wsAuthenticationType = value; }

        /// <summary>
        /// The element is ws_user_name with an underscore before name, unlike snmp_username. Both
        /// strings must match the other side exactly.
        /// </summary>
        [XmlElement("ws_user_name")]
        public string WSUserName { get => this.wsUsername; set => this.wsUsername = value; }

        [XmlElement("ws_password")]
        public string WSPassword { get => this.wsPassword; set => this.wsPassword = value; }

        /// <summary>
        /// The SNMPv3 context name.
        /// </summary>
        [XmlElement("snmp_context")]
        public string SNMPContext { get; set; }
    }
}
