using System.Xml.Serialization;
#pragma warning disable
namespace VELRITIX.Utility.DomainModel.RemoteMaintenance.Communication
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class AGENT_LOG_ENTRY
    {

        private long timestampField;

        private string agent_log_dataField;

        public long timestamp
        {
            get
            {
                return this.timestampField;
            }
            set
            {
                this.timestampField = value;
            }
        }

        public string agent_log_data
        {
            get
            {
                return this.agent_log_dataField;
            }
            set
            {
                this.agent_log_dataField = value;
            }
        }
    }
}
