namespace VELRITIX.Utility.DomainModel.RemoteMaintenance.Communication {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ACCOUNTING_GENERAL_READING_COUNTER_ENTRY {
        ACCOUNTING_GENERAL_COUNTER_TYPE_ENTRY accounting_scan_total_counterField;
        ACCOUNTING_GENERAL_COUNTER_TYPE_ENTRY accounting_scan_copy_counterField;
        ACCOUNTING_GENERAL_COUNTER_TYPE_ENTRY accounting_scan_fax_counterField;
        ACCOUNTING_GENERAL_COUNTER_TYPE_ENTRY accounting_scan_email_counterField;
        ACCOUNTING_GENERAL_COUNTER_TYPE_ENTRY accounting_scan_net_counterField;
        ACCOUNTING_GENERAL_COUNTER_TYPE_ENTRY accounting_scan_usage_counterField;

        /// <remarks/>
        public ACCOUNTING_GENERAL_COUNTER_TYPE_ENTRY accounting_scan_total_counter {
            get {
                return this.accounting_scan_total_counterField;
            }
            set {
                this.accounting_scan_total_counterField = value;
            }
        }

        /// <remarks/>
        public ACCOUNTING_GENERAL_COUNTER_TYPE_ENTRY accounting_scan_copy_counter {
            get {
                return this.accounting_scan_copy_counterField;
            }
            set {
                this.accounting_scan_copy_counterField = value;
            }
        }

        /// <remarks/>
        public ACCOUNTING_GENERAL_COUNTER_TYPE_ENTRY accounting_scan_fax_counter {
            get {
                return this.accounting_scan_fax_counterField;
            }
            set {
                this.accounting_scan_fax_counterField = value;
            }
        }

        /// <remarks/>
        public ACCOUNTING_GENERAL_COUNTER_TYPE_ENTRY accounting_scan_email_counter {
            get {
                return this.accounting_scan_email_counterField;
            }
            set {
                this.accounting_scan_email_counterField = value;
            }
        }

        /// <remarks/>
        public ACCOUNTING_GENERAL_COUNTER_TYPE_ENTRY accounting_scan_net_counter {
            get {
                return this.accounting_scan_net_counterField;
            }
            set {
                this.accounting_scan_net_counterField = value;
            }
        }

        /// <remarks/>
        public ACCOUNTING_GENERAL_COUNTER_TYPE_ENTRY accounting_scan_usage_counter {
            get {
                return this.accounting_scan_usage_counterField;
            }
            set {
                this.accounting_scan_usage_counterField = value;
            }
        }
    }
}
