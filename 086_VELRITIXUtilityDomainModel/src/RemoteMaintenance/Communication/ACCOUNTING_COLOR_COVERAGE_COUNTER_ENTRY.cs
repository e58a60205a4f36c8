namespace VELRITIX.Utility.DomainModel.RemoteMaintenance.Communication {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ACCOUNTING_COLOR_COVERAGE_COUNTER_ENTRY {
        ACCOUNTING_COLOR_COVERAGE_COUNTER_COLOR_ENTRY full_color_copyField;
        ACCOUNTING_COLOR_COVERAGE_COUNTER_COLOR_ENTRY color_printerField;
        ACCOUNTING_COLOR_COVERAGE_PAPER_SIZE_COUNTER_ENTRY size_counterField;

        /// <remarks/>
        public ACCOUNTING_COLOR_COVERAGE_COUNTER_COLOR_ENTRY full_color_copy {
            get {
                return this.full_color_copyField;
            }
            set {
                this.full_color_copyField = value;
            }
        }

        /// <remarks/>
        public ACCOUNTING_COLOR_COVERAGE_COUNTER_COLOR_ENTRY color_printer {
            get {
                return this.color_printerField;
            }
            set {
                this.color_printerField = value;
            }
        }

        /// <remarks/>
        public ACCOUNTING_COLOR_COVERAGE_PAPER_SIZE_COUNTER_ENTRY size_counter {
            get {
                return this.size_counterField;
            }
            set {
                this.size_counterField = value;
            }
        }
    }
}
