using System.Xml.Serialization;

namespace VELRITIX.Utility.DomainModel.RemoteMaintenance.Communication
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PostAgentsResponse : GenericResponseType
    {
        private AgentResType[] agent_resField;

        [System.Xml.Serialization.XmlElementAttribute("agent_res")]
        public AgentResType[] agent_res
        {
            get => agent_resField;
            set => agent_resField = value;
        }
    }
}
