namespace VELRITIX.Utility.DomainModel.RemoteMaintenance.Communication {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ACCOUNTING_GENERAL_WRITING_COUNTER_ENTRY {
        ACCOUNTING_GENERAL_COUNTER_TYPE_ENTRY accounting_print_total_counterField;
        ACCOUNTING_GENERAL_COUNTER_TYPE_ENTRY accounting_print_printer_counterField;
        ACCOUNTING_GENERAL_COUNTER_TYPE_ENTRY accounting_print_copy_counterField;
        ACCOUNTING_GENERAL_COUNTER_TYPE_ENTRY accounting_print_fax_counterField;
        ACCOUNTING_GENERAL_COUNTER_TYPE_ENTRY accounting_print_other_counterField;
        ACCOUNTING_GENERAL_COUNTER_TYPE_ENTRY accounting_print_large_counterField;
        ACCOUNTING_GENERAL_COUNTER_TYPE_ENTRY accounting_print_usage_counterField;
        ACCOUNTING_GENERAL_COUNTER_TYPE_ENTRY accounting_print_double_click_counterField;
        ACCOUNTING_GENERAL_COUNTER_TYPE_ENTRY accounting_print_developments_counterField;

        /// <remarks/>
        public ACCOUNTING_GENERAL_COUNTER_TYPE_ENTRY accounting_print_total_counter {
            get {
                return this.accounting_print_total_counterField;
            }
            set {
                this.accounting_print_total_counterField = value;
            }
        }

        /// <remarks/>
        public ACCOUNTING_GENERAL_COUNTER_TYPE_ENTRY accounting_print_printer_counter {
            get {
                return this.accounting_print_printer_counterField;
            }
            set {
                this.accounting_print_printer_counterField = value;
            }
        }

        /// <remarks/>
        public ACCOUNTING_GENERAL_COUNTER_TYPE_ENTRY accounting_print_copy_counter {
            get {
                return this.accounting_print_copy_counterField;
            }
            set {
                this.accounting_print_copy_counterField = value;
            }
        }

        /// <remarks/>
        public ACCOUNTING_GENERAL_COUNTER_TYPE_ENTRY accounting_print_fax_counter {
            get {
                return this.accounting_print_fax_counterField;
            }
            set {
                this.accounting_print_fax_counterField = value;
            }
        }

        /// <remarks/>
        public ACCOUNTING_GENERAL_COUNTER_TYPE_ENTRY accounting_print_other_counter {
            get {
                return this.accounting_print_other_counterField;
            }
            set {
                this.accounting_print_other_counterField = value;
            }
        }

        /// <remarks/>
        public ACCOUNTING_GENERAL_COUNTER_TYPE_ENTRY accounting_print_large_counter {
            get {
                return this.accounting_print_large_counterField;
            }
            set {
                this.accounting_print_large_counterField = value;
            }
        }

        /// <remarks/>
        public ACCOUNTING_GENERAL_COUNTER_TYPE_ENTRY accounting_print_usage_counter {
            get {
                return this.accounting_print_usage_counterField;
            }
            set {
                this.accounting_print_usage_counterField = value;
            }
        }

        /// <remarks/>
        public ACCOUNTING_GENERAL_COUNTER_TYPE_ENTRY accounting_print_double_click_counter {
            get {
                return this.accounting_print_double_click_counterField;
            }
            set {
                this.accounting_print_double_click_counterField = value;
            }
        }

        /// <remarks/>
        public ACCOUNTING_GENERAL_COUNTER_TYPE_ENTRY accounting_print_developments_counter {
            get {
                return this.accounting_print_developments_counterField;
            }
            set {
                this.accounting_print_developments_counterField = value;
            }
        }
    }
}
