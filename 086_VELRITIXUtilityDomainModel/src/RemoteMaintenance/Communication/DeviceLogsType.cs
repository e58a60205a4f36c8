using System.Xml.Serialization;
#pragma warning disable
namespace VELRITIX.Utility.DomainModel.RemoteMaintenance.Communication
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class DeviceLogsType
    {

        private string device_idField;

        private EventLogEntry[] event_logsField;

        private JobLogEntry[] job_logsField;

        private ConsumableLogEntry[] consumable_logsField;

        private DebugLogEntry[] debug_logsField;

        public string device_id
        {
            get
            {
                return this.device_idField;
            }
            set
            {
                this.device_idField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("event_log_entry", IsNullable = false)]
        public EventLogEntry[] event_logs
        {
            get
            {
                return this.event_logsField;
            }
            set
            {
                this.event_logsField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("job_log_entry", IsNullable = false)]
        public JobLogEntry[] job_logs
        {
            get
            {
                return this.job_logsField;
            }
            set
            {
                this.job_logsField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("consumable_log_entry", IsNullable = false)]
        public ConsumableLogEntry[] consumable_logs
        {
            get
            {
                return this.consumable_logsField;
            }
            set
            {
                this.consumable_logsField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayItemAttribute("debug_log_entry", IsNullable = false)]
        public DebugLogEntry[] debug_logs
        {
            get
            {
                return this.debug_logsField;
            }
            set
            {
                this.debug_logsField = value;
            }
        }
    }
}
