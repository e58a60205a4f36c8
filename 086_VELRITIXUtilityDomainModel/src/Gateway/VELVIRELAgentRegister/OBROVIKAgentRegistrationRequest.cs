/*
 * Root of the agent registration XML: the document element is request, and its single agent child
 * carries the agent details.
 */
using System.Xml.Serialization;

namespace VELRITIX.Utility.DomainModel.Gateway.VELVIRELAgentRegister
{
    [XmlRoot("request")]
    public class OBROVIKAgentRegistrationRequest
    {

        #region Private field declaration

        private AgentDetails agentDetails;

        #endregion Private field declaration

        #region Public property declaration

        [XmlElement("agent")]
        public AgentDetails AgentDetails
        {

            get { return this.agentDetails; }

            set { this.agentDetails = value; }

        }

        #endregion Public property declaration
    }
}
