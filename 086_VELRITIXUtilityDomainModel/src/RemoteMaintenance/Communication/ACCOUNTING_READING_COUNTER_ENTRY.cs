namespace VELRITIX.Utility.DomainModel.RemoteMaintenance.Communication {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ACCOUNTING_READING_COUNTER_ENTRY {
        uint accounting_scan_fax_counterField;
        bool accounting_scan_fax_counterFieldSpecified;
        uint accounting_scan_copy_counterField;
        bool accounting_scan_copy_counterFieldSpecified;
        uint accounting_scan_other_counterField;
        bool accounting_scan_other_counterFieldSpecified;

        /// <remarks/>
        public uint accounting_scan_fax_counter {
            get {
                return this.accounting_scan_fax_counterField;
            }
            set {
                this.accounting_scan_fax_counterField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool accounting_scan_fax_counterSpecified {
            get {
                return this.accounting_scan_fax_counterFieldSpecified;
            }
            set {
                this.accounting_scan_fax_counterFieldSpecified = value;
            }
        }

        /// <remarks/>
        public uint accounting_scan_copy_counter {
            get {
                return this.accounting_scan_copy_counterField;
            }
            set {
                this.accounting_scan_copy_counterField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool accounting_scan_copy_counterSpecified {
            get {
                return this.accounting_scan_copy_counterFieldSpecified;
            }
            set {
                this.accounting_scan_copy_counterFieldSpecified = value;
            }
        }

        /// <remarks/>
        public uint accounting_scan_other_counter {
            get {
                return this.accounting_scan_other_counterField;
            }
            set {
                this.accounting_scan_other_counterField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool accounting_scan_other_counterSpecified {
            get {
                return this.accounting_scan_other_counterFieldSpecified;
            }
            set {
                this.accounting_scan_other_counterFieldSpecified = value;
            }
        }
    }
}
