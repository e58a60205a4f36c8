using System.Xml.Serialization;
#pragma warning disable
namespace VELRITIX.Utility.DomainModel.RemoteMaintenance.Communication
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ALL_COUNTER_ENTRY
    {

        private string device_idField;

        private long timeField;

        private ACCOUNTING_COUNTER_ENTRY accounting_counterField;

        private DEVICE_LIFE_COUNTER_ENTRY device_life_counterField;

        private ACCOUNTING_GENERAL_COUNTER_ENTRY accounting_general_counterField;

        private DEVICE_UNIT_COUNTER_ENTRY device_unit_counterField;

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

        public long time
        {
            get
            {
                return this.timeField;
            }
            set
            {
                this.timeField = value;
            }
        }

        public ACCOUNTING_COUNTER_ENTRY accounting_counter
        {
            get
            {
                return this.accounting_counterField;
            }
            set
            {
                this.accounting_counterField = value;
            }
        }

        public DEVICE_LIFE_COUNTER_ENTRY device_life_counter
        {
            get
            {
                return this.device_life_counterField;
            }
            set
            {
                this.device_life_counterField = value;
            }
        }

        public ACCOUNTING_GENERAL_COUNTER_ENTRY accounting_general_counter
        {
            get
            {
                return this.accounting_general_counterField;
            }
            set
            {
                this.accounting_general_counterField = value;
            }
        }

        public DEVICE_UNIT_COUNTER_ENTRY device_unit_counter
        {
            get
            {
                return this.device_unit_counterField;
            }
            set
            {
                this.device_unit_counterField = value;
            }
        }
    }
}
