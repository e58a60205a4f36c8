using System.Xml.Serialization;
#pragma warning disable
namespace VELRITIX.Utility.DomainModel.RemoteMaintenance.Communication
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PostAgentConfigurationRequest : GenericRequestType
    {

        private AGENT_CONFIG_UPDATE_ENTRY[] agent_config_updateField;

        [System.Xml.Serialization.XmlElementAttribute("agent_config_update")]
        public AGENT_CONFIG_UPDATE_ENTRY[] agent_config_update
        {
            get
            {
                return this.agent_config_updateField;
            }
            set
            {
                this.agent_config_updateField = value;
            }
        }
    }
}
