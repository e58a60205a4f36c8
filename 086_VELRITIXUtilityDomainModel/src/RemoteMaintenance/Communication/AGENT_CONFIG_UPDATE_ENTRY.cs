using System.Xml.Serialization;
#pragma warning disable
namespace VELRITIX.Utility.DomainModel.RemoteMaintenance.Communication
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class AGENT_CONFIG_UPDATE_ENTRY
    {

        private AGENT_UPDATE_LIST_ENTRY_LIST[] update_listField;

        private AGENT_ENTRY agentField;

        [System.Xml.Serialization.XmlArrayItemAttribute("update", IsNullable = false)]
        public AGENT_UPDATE_LIST_ENTRY_LIST[] update_list
        {
            get
            {
                return this.update_listField;
            }
            set
            {
                this.update_listField = value;
            }
        }

        public AGENT_ENTRY agent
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
