using System.Xml.Serialization;
#pragma warning disable
namespace VELRITIX.Utility.DomainModel.RemoteMaintenance.Communication
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class AGENT_ENTRY
    {

        private string agent_idField;

        private AGENT_PROPERTIES_ENTRY agent_propertiesField;

        private AGENT_CONFIGURATION_ENTRY agent_configurationField;

        public string agent_id
        {
            get
            {
                return this.agent_idField;
            }
            set
            {
                this.agent_idField = value;
            }
        }

        public AGENT_PROPERTIES_ENTRY agent_properties
        {
            get
            {
                return this.agent_propertiesField;
            }
            set
            {
                this.agent_propertiesField = value;
            }
        }

        public AGENT_CONFIGURATION_ENTRY agent_configuration
        {
            get
            {
                return this.agent_configurationField;
            }
            set
            {
                this.agent_configurationField = value;
            }
        }
    }
}
