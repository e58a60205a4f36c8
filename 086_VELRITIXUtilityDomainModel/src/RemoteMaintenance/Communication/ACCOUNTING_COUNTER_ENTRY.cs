using System.Xml.Serialization;
#pragma warning disable
namespace VELRITIX.Utility.DomainModel.RemoteMaintenance.Communication
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ACCOUNTING_COUNTER_ENTRY
    {

        private ACCOUNTING_PRINT_TOTAL_COUNTER_ENTRY accounting_print_total_counterField;

        private ACCOUNTING_WRITING_COUNTER_ENTRY accounting_writing_counterField;

        private ACCOUNTING_READING_COUNTER_ENTRY accounting_reading_counterField;

        private ACCOUNTING_PRINT_PAPER_SIZE_COUNTER_ENTRY accounting_paper_size_counterField;

        private ACCOUNTING_COLOR_COVERAGE_COUNTER_ENTRY accounting_color_coverage_counterField;

        public ACCOUNTING_PRINT_TOTAL_COUNTER_ENTRY accounting_print_total_counter
        {
            get
            {
                return this.accounting_print_total_counterField;
            }
            set
            {
                this.accounting_print_total_counterField = value;
            }
        }

        public ACCOUNTING_WRITING_COUNTER_ENTRY accounting_writing_counter
        {
            get
            {
                return this.accounting_writing_counterField;
            }
            set
            {
                this.accounting_writing_counterField = value;
            }
        }

        public ACCOUNTING_READING_COUNTER_ENTRY accounting_reading_counter
        {
            get
            {
                return this.accounting_reading_counterField;
            }
            set
            {
                this.accounting_reading_counterField = value;
            }
        }

        public ACCOUNTING_PRINT_PAPER_SIZE_COUNTER_ENTRY accounting_paper_size_counter
        {
            get
            {
                return this.accounting_paper_size_counterField;
            }
            set
            {
                this.accounting_paper_size_counterField = value;
            }
        }

        public ACCOUNTING_COLOR_COVERAGE_COUNTER_ENTRY accounting_color_coverage_counter
        {
            get
            {
                return this.accounting_color_coverage_counterField;
            }
            set
            {
                this.accounting_color_coverage_counterField = value;
            }
        }
    }
}
