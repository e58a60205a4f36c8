namespace VELRITIX.Utility.DomainModel.RemoteMaintenance.Communication {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ACCOUNTING_GENERAL_FAX_COUNTER_ENTRY {
        uint accounting_fax_sent_counterField;
        bool accounting_fax_sent_counterFieldSpecified;
        uint accounting_fax_received_counterField;
        bool accounting_fax_received_counterFieldSpecified;

        /// <remarks/>
        public uint accounting_fax_sent_counter {
            get {
                return this.accounting_fax_sent_counterField;
            }
            set {
                this.accounting_fax_sent_counterField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool accounting_fax_sent_counterSpecified {
            get {
                return this.accounting_fax_sent_counterFieldSpecified;
            }
            set {
                this.accounting_fax_sent_counterFieldSpecified = value;
            }
        }

        /// <remarks/>
        public uint accounting_fax_received_counter {
            get {
                return this.accounting_fax_received_counterField;
            }
            set {
                this.accounting_fax_received_counterField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool accounting_fax_received_counterSpecified {
            get {
                return this.accounting_fax_received_counterFieldSpecified;
            }
            set {
                this.accounting_fax_received_counterFieldSpecified = value;
            }
        }
    }
}
