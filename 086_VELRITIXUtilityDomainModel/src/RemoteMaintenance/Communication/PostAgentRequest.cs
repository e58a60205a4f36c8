using System.Xml.Serialization;
#pragma warning disable
namespace VELRITIX.Utility.DomainModel.RemoteMaintenance.Communication
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PostAgentRequest : GenericRequestType
    {

        private AGENT_ENTRY[] agentField;

        [System.Xml.Serialization.XmlElementAttribute("agent")]
        public AGENT_ENTRY[] agent
        {
            get
            {
                return this.agentField;
            }
            set
            {
                this.agentField = value;
            }
        }
    }
}
