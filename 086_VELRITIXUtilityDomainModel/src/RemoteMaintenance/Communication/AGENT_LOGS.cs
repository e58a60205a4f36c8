using System.Xml.Serialization;
#pragma warning disable
namespace VELRITIX.Utility.DomainModel.RemoteMaintenance.Communication
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class AGENT_LOGS
    {

        private string agent_idField;

        private AGENT_LOG_ENTRY[] agent_log_entryField;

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

        [System.Xml.Serialization.XmlElementAttribute("agent_log_entry")]
        public AGENT_LOG_ENTRY[] agent_log_entry
        {
            get
            {
                return this.agent_log_entryField;
            }
            set
            {
                this.agent_log_entryField = value;
            }
        }
    }
}
