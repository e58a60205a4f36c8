using System.Xml.Serialization;

namespace VELRITIX.Utility.DomainModel.RemoteMaintenance.Communication
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GetAgentResponse : GenericResponseType
    {
        private AgentResponseEntryType agentField;

        public AgentResponseEntryType agent
        {
            get => agentField;
            set => agentField = value;
        }
    }
}
