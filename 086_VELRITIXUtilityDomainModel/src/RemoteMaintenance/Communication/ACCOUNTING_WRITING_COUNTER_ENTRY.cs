namespace VELRITIX.Utility.DomainModel.RemoteMaintenance.Communication {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ACCOUNTING_WRITING_COUNTER_ENTRY {
        uint accounting_print_fullcolor_copy_counterField;
        bool accounting_print_fullcolor_copy_counterFieldSpecified;
        uint accounting_print_single_color_copy_counterField;
        bool accounting_print_single_color_copy_counterFieldSpecified;
        uint accounting_print_color_printer_counterField;
        bool accounting_print_color_printer_counterFieldSpecified;
        uint accounting_print_black_and_white_copy_counterField;
        bool accounting_print_black_and_white_copy_counterFieldSpecified;
        uint accounting_print_black_and_white_printer_counterField;
        bool accounting_print_black_and_white_printer_counterFieldSpecified;
        uint accounting_print_black_and_white_fax_counterField;
        bool accounting_print_black_and_white_fax_counterFieldSpecified;
        uint accounting_print_duplex_1sided_counterField;
        bool accounting_print_duplex_1sided_counterFieldSpecified;
        uint accounting_print_duplex_2sided_counterField;
        bool accounting_print_duplex_2sided_counterFieldSpecified;
        uint accounting_print_combine_none_counterField;
        bool accounting_print_combine_none_counterFieldSpecified;
        uint accounting_print_combine_2in1_counterField;
        bool accounting_print_combine_2in1_counterFieldSpecified;
        uint accounting_print_combine_4in1_counterField;
        bool accounting_print_combine_4in1_counterFieldSpecified;

        /// <remarks/>
        public uint accounting_print_fullcolor_copy_counter {
            get {
                return this.accounting_print_fullcolor_copy_counterField;
            }
            set {
                this.accounting_print_fullcolor_copy_counterField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool accounting_print_fullcolor_copy_counterSpecified {
            get {
                return this.accounting_print_fullcolor_copy_counterFieldSpecified;
            }
            set {
                this.accounting_print_fullcolor_copy_counterFieldSpecified = value;
            }
        }

        /// <remarks/>
        public uint accounting_print_single_color_copy_counter {
            get {
                return this.accounting_print_single_color_copy_counterField;
            }
            set {
                this.accounting_print_single_color_copy_counterField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool accounting_print_single_color_copy_counterSpecified {
            get {
                return this.accounting_print_single_color_copy_counterFieldSpecified;
            }
            set {
                this.accounting_print_single_color_copy_counterFieldSpecified = value;
            }
        }

        /// <remarks/>
        public uint accounting_print_color_printer_counter {
            get {
                return this.accounting_print_color_printer_counterField;
            }
            set {
                this.accounting_print_color_printer_counterField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool accounting_print_color_printer_counterSpecified {
            get {
                return this.accounting_print_color_printer_counterFieldSpecified;
            }
            set {
                this.accounting_print_color_printer_counterFieldSpecified = value;
            }
        }

        /// <remarks/>
        public uint accounting_print_black_and_white_copy_counter {
            get {
                return this.accounting_print_black_and_white_copy_counterField;
            }
            set {
                this.accounting_print_black_and_white_copy_counterField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool accounting_print_black_and_white_copy_counterSpecified {
            get {
                return this.accounting_print_black_and_white_copy_counterFieldSpecified;
            }
            set {
                this.accounting_print_black_and_white_copy_counterFieldSpecified = value;
            }
        }

        /// <remarks/>
        public uint accounting_print_black_and_white_printer_counter {
            get {
                return this.accounting_print_black_and_white_printer_counterField;
            }
            set {
                this.accounting_print_black_and_white_printer_counterField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool accounting_print_black_and_white_printer_counterSpecified {
            get {
                return this.accounting_print_black_and_white_printer_counterFieldSpecified;
            }
            set {
                this.accounting_print_black_and_white_printer_counterFieldSpecified = value;
            }
        }

        /// <remarks/>
        public uint accounting_print_black_and_white_fax_counter {
            get {
                return this.accounting_print_black_and_white_fax_counterField;
            }
            set {
                this.accounting_print_black_and_white_fax_counterField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool accounting_print_black_and_white_fax_counterSpecified {
            get {
                return this.accounting_print_black_and_white_fax_counterFieldSpecified;
            }
            set {
                this.accounting_print_black_and_white_fax_counterFieldSpecified = value;
            }
        }

        /// <remarks/>
        public uint accounting_print_duplex_1sided_counter {
            get {
                return this.accounting_print_duplex_1sided_counterField;
            }
            set {
                this.accounting_print_duplex_1sided_counterField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool accounting_print_duplex_1sided_counterSpecified {
            get {
                return this.accounting_print_duplex_1sided_counterFieldSpecified;
            }
            set {
                this.accounting_print_duplex_1sided_counterFieldSpecified = value;
            }
        }

        /// <remarks/>
        public uint accounting_print_duplex_2sided_counter {
            get {
                return this.accounting_print_duplex_2sided_counterField;
            }
            set {
                this.accounting_print_duplex_2sided_counterField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool accounting_print_duplex_2sided_counterSpecified {
            get {
                return this.accounting_print_duplex_2sided_counterFieldSpecified;
            }
            set {
                this.accounting_print_duplex_2sided_counterFieldSpecified = value;
            }
        }

        /// <remarks/>
        public uint accounting_print_combine_none_counter {
            get {
                return this.accounting_print_combine_none_counterField;
            }
            set {
                this.accounting_print_combine_none_counterField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool accounting_print_combine_none_counterSpecified {
            get {
                return this.accounting_print_combine_none_counterFieldSpecified;
            }
            set {
                this.accounting_print_combine_none_counterFieldSpecified = value;
            }
        }

        /// <remarks/>
        public uint accounting_print_combine_2in1_counter {
            get {
                return this.accounting_print_combine_2in1_counterField;
            }
            set {
                this.accounting_print_combine_2in1_counterField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool accounting_print_combine_2in1_counterSpecified {
            get {
                return this.accounting_print_combine_2in1_counterFieldSpecified;
            }
            set {
                this.accounting_print_combine_2in1_counterFieldSpecified = value;
            }
        }

        /// <remarks/>
        public uint accounting_print_combine_4in1_counter {
            get {
                return this.accounting_print_combine_4in1_counterField;
            }
            set {
                this.accounting_print_combine_4in1_counterField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool accounting_print_combine_4in1_counterSpecified {
            get {
                return this.accounting_print_combine_4in1_counterFieldSpecified;
            }
            set {
                this.accounting_print_combine_4in1_counterFieldSpecified = value;
            }
        }
    }
}
