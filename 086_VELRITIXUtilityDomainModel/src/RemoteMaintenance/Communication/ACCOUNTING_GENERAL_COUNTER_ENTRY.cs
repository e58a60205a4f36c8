namespace VELRITIX.Utility.DomainModel.RemoteMaintenance.Communication {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ACCOUNTING_GENERAL_COUNTER_ENTRY {
        ACCOUNTING_GENERAL_WRITING_COUNTER_ENTRY accounting_writing_counterField;
        ACCOUNTING_GENERAL_READING_COUNTER_ENTRY accounting_reading_counterField;
        ACCOUNTING_GENERAL_FAX_COUNTER_ENTRY accounting_fax_counterField;
        ACCOUNTING_GENERAL_EXTENDED_COUNTER_ENTRY accounting_extended_counterField;

        /// <remarks/>
        public ACCOUNTING_GENERAL_WRITING_COUNTER_ENTRY accounting_writing_counter {
            get {
                return this.accounting_writing_counterField;
            }
            set {
                this.accounting_writing_counterField = value;
            }
        }

        /// <remarks/>
        public ACCOUNTING_GENERAL_READING_COUNTER_ENTRY accounting_reading_counter {
            get {
                return this.accounting_reading_counterField;
            }
            set {
                this.accounting_reading_counterField = value;
            }
        }

        /// <remarks/>
        public ACCOUNTING_GENERAL_FAX_COUNTER_ENTRY accounting_fax_counter {
            get {
                return this.accounting_fax_counterField;
            }
            set {
                this.accounting_fax_counterField = value;
            }
        }

        /// <remarks/>
        public ACCOUNTING_GENERAL_EXTENDED_COUNTER_ENTRY accounting_extended_counter {
            get {
                return this.accounting_extended_counterField;
            }
            set {
                this.accounting_extended_counterField = value;
            }
        }
    }
}
