using System.Xml.Serialization;
#pragma warning disable
namespace VELRITIX.Utility.DomainModel.RemoteMaintenance.Communication
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class EventLogEntry
    {

        private string timestampField;

        private int lifetime_counterField;

        private bool lifetime_counterFieldSpecified;

        private string event_log_typeField;

        private string event_log_dataField;

        public string timestamp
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

        public int lifetime_counter
        {
            get
            {
                return this.lifetime_counterField;
            }
            set
            {
                this.lifetime_counterField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool lifetime_counterSpecified
        {
            get
            {
                return this.lifetime_counterFieldSpecified;
            }
            set
            {
                this.lifetime_counterFieldSpecified = value;
            }
        }

        public string event_log_type
        {
            get
            {
                return this.event_log_typeField;
            }
            set
            {
                this.event_log_typeField = value;
            }
        }

        public string event_log_data
        {
            get
            {
                return this.event_log_dataField;
            }
            set
            {
                this.event_log_dataField = value;
            }
        }
    }
}
