/*
 * Holds the XMPP connection settings for XML: server and port, a BOSH connection manager server
 * and its timeout, the agent and manager JIDs and a client timeout. Each property wraps a private
 * field and is bound to a snake_case element.
 */
using System.Xml.Serialization;

namespace VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister
{
    public class XMPPSettings
    {
        #region Private field declaration

        private string xmppServer;

        /// <summary>
        /// Absent integer elements such as this port leave the value at 0.
        /// </summary>
        private int xmppPort;

        private string xmppBoschServer;

        private int xmppBoshTimeOut;

        private string agentJID;

        private string managerJID;

        private int clientTimeout;

        #endregion Private field declaration

        #region Public property declaration

        [XmlElement("xmpp_server")]
        public string XMPPServer
        {

            get { return this.xmppServer; }

            set { this.xmppServer = value; }

        }

        [XmlElement("xmpp_port")]
        public int XMPPPort
        {

            get { return this.xmppPort; }

            set { this.xmppPort = value; }

        }

        /// <summary>
        /// The element is xmpp_bosh_cm_server whatever the property is called, since the attribute
        /// alone sets the XML name.
        /// </summary>
        [XmlElement("xmpp_bosh_cm_server")]
        public string XMPPBoschServer
        {

            get { return this.xmppBoschServer; }

            set { this.xmppBoschServer = value; }

        }

        [XmlElement("xmpp_bosh_timeout")]
        public int XMPPBoshTimeOut
        {

            get { return this.xmppBoshTimeOut; }

            set { this.xmppBoshTimeOut = value; }

        }

        [XmlElement("agent_jid")]
        public string AgentJID
        {

            get { return this.agentJID; }

            set { this.agentJID = value; }

        }

        [XmlElement("manager_jid")]
        public string ManagerJID
        {

            get { return this.managerJID; }

            set { this.managerJID = value; }

        }

        /// <summary>
        /// Its unit is not fixed by this type, and an absent element leaves it at 0.
        /// </summary>
        [XmlElement("client_timeout")]
        public int ClientTimeout
        {

            get { return this.clientTimeout; }

            set { this.clientTimeout = value; }

        }

        #endregion Public property declaration
    }
}
