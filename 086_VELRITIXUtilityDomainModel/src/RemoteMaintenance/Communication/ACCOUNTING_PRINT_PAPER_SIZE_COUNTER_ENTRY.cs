namespace VELRITIX.Utility.DomainModel.RemoteMaintenance.Communication {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ACCOUNTING_PRINT_PAPER_SIZE_COUNTER_ENTRY {
        ACCOUNTING_COLOR_MODE_COUNTER_ENTRY accounting_print_a3_counterField;
        ACCOUNTING_COLOR_MODE_COUNTER_ENTRY accounting_print_b4_counterField;
        ACCOUNTING_COLOR_MODE_COUNTER_ENTRY accounting_print_a4_counterField;
        ACCOUNTING_COLOR_MODE_COUNTER_ENTRY accounting_print_b5_counterField;
        ACCOUNTING_COLOR_MODE_COUNTER_ENTRY accounting_print_a5_counterField;
        ACCOUNTING_COLOR_MODE_COUNTER_ENTRY accounting_print_ledger_counterField;
        ACCOUNTING_COLOR_MODE_COUNTER_ENTRY accounting_print_folio_counterField;
        ACCOUNTING_COLOR_MODE_COUNTER_ENTRY accounting_print_legal_counterField;
        ACCOUNTING_COLOR_MODE_COUNTER_ENTRY accounting_print_letter_counterField;
        ACCOUNTING_COLOR_MODE_COUNTER_ENTRY accounting_print_statement_counterField;
        ACCOUNTING_COLOR_MODE_COUNTER_ENTRY accounting_print_other1_counterField;
        ACCOUNTING_COLOR_MODE_COUNTER_ENTRY accounting_print_other2_counterField;
        ACCOUNTING_COLOR_MODE_COUNTER_ENTRY accounting_print_banner1_counterField;
        ACCOUNTING_COLOR_MODE_COUNTER_ENTRY accounting_print_banner2_counterField;

        /// <remarks/>
        public ACCOUNTING_COLOR_MODE_COUNTER_ENTRY accounting_print_a3_counter {
            get {
                return this.accounting_print_a3_counterField;
            }
            set {
                this.accounting_print_a3_counterField = value;
            }
        }

        /// <remarks/>
        public ACCOUNTING_COLOR_MODE_COUNTER_ENTRY accounting_print_b4_counter {
            get {
                return this.accounting_print_b4_counterField;
            }
            set {
                this.accounting_print_b4_counterField = value;
            }
        }

        /// <remarks/>
        public ACCOUNTING_COLOR_MODE_COUNTER_ENTRY accounting_print_a4_counter {
            get {
                return this.accounting_print_a4_counterField;
            }
            set {
                this.accounting_print_a4_counterField = value;
            }
        }

        /// <remarks/>
        public ACCOUNTING_COLOR_MODE_COUNTER_ENTRY accounting_print_b5_counter {
            get {
                return this.accounting_print_b5_counterField;
            }
            set {
                this.accounting_print_b5_counterField = value;
            }
        }

        /// <remarks/>
        public ACCOUNTING_COLOR_MODE_COUNTER_ENTRY accounting_print_a5_counter {
            get {
                return this.accounting_print_a5_counterField;
            }
            set {
                this.accounting_print_a5_counterField = value;
            }
        }

        /// <remarks/>
        public ACCOUNTING_COLOR_MODE_COUNTER_ENTRY accounting_print_ledger_counter {
            get {
                return this.accounting_print_ledger_counterField;
            }
            set {
                this.accounting_print_ledger_counterField = value;
            }
        }

        /// <remarks/>
        public ACCOUNTING_COLOR_MODE_COUNTER_ENTRY accounting_print_folio_counter {
            get {
                return this.accounting_print_folio_counterField;
            }
            set {
                this.accounting_print_folio_counterField = value;
            }
        }

        /// <remarks/>
        public ACCOUNTING_COLOR_MODE_COUNTER_ENTRY accounting_print_legal_counter {
            get {
                return this.accounting_print_legal_counterField;
            }
            set {
                this.accounting_print_legal_counterField = value;
            }
        }

        /// <remarks/>
        public ACCOUNTING_COLOR_MODE_COUNTER_ENTRY accounting_print_letter_counter {
            get {
                return this.accounting_print_letter_counterField;
            }
            set {
                this.accounting_print_letter_counterField = value;
            }
        }

        /// <remarks/>
        public ACCOUNTING_COLOR_MODE_COUNTER_ENTRY accounting_print_statement_counter {
            get {
                return this.accounting_print_statement_counterField;
            }
            set {
                this.accounting_print_statement_counterField = value;
            }
        }

        /// <remarks/>
        public ACCOUNTING_COLOR_MODE_COUNTER_ENTRY accounting_print_other1_counter {
            get {
                return this.accounting_print_other1_counterField;
            }
            set {
                this.accounting_print_other1_counterField = value;
            }
        }

        /// <remarks/>
        public ACCOUNTING_COLOR_MODE_COUNTER_ENTRY accounting_print_other2_counter {
            get {
                return this.accounting_print_other2_counterField;
            }
            set {
                this.accounting_print_other2_counterField = value;
            }
        }

        /// <remarks/>
        public ACCOUNTING_COLOR_MODE_COUNTER_ENTRY accounting_print_banner1_counter {
            get {
                return this.accounting_print_banner1_counterField;
            }
            set {
                this.accounting_print_banner1_counterField = value;
            }
        }

        /// <remarks/>
        public ACCOUNTING_COLOR_MODE_COUNTER_ENTRY accounting_print_banner2_counter {
            get {
                return this.accounting_print_banner2_counterField;
            }
            set {
                this.accounting_print_banner2_counterField = value;
            }
        }
    }
}
