namespace VELRITIX.Utility.DomainModel.RemoteMaintenance.Communication {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ACCOUNTING_GENERAL_EXTENDED_COUNTER_ENTRY {
        uint accounting_print_configration_counterField;
        bool accounting_print_configration_counterFieldSpecified;
        uint accounting_print_stapled_sets_counterField;
        bool accounting_print_stapled_sets_counterFieldSpecified;
        uint accounting_print_linear_feet_counterField;
        bool accounting_print_linear_feet_counterFieldSpecified;
        uint accounting_print_level1_pages_counterField;
        bool accounting_print_level1_pages_counterFieldSpecified;
        uint accounting_print_level2_pages_counterField;
        bool accounting_print_level2_pages_counterFieldSpecified;
        uint accounting_print_level3_pages_counterField;
        bool accounting_print_level3_pages_counterFieldSpecified;
        uint accounting_print_color_usage_professional_counterField;
        bool accounting_print_color_usage_professional_counterFieldSpecified;
        uint accounting_print_color_usage_professional_accent_counterField;
        bool accounting_print_color_usage_professional_accent_counterFieldSpecified;
        uint accounting_print_color_usage_office_counterField;
        bool accounting_print_color_usage_office_counterFieldSpecified;
        uint accounting_print_color_usage_office_accent_counterField;
        bool accounting_print_color_usage_office_accent_counterFieldSpecified;

        /// <remarks/>
        public uint accounting_print_configration_counter {
            get {
                return this.accounting_print_configration_counterField;
            }
            set {
                this.accounting_print_configration_counterField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool accounting_print_configration_counterSpecified {
            get {
                return this.accounting_print_configration_counterFieldSpecified;
            }
            set {
                this.accounting_print_configration_counterFieldSpecified = value;
            }
        }

        /// <remarks/>
        public uint accounting_print_stapled_sets_counter {
            get {
                return this.accounting_print_stapled_sets_counterField;
            }
            set {
                this.accounting_print_stapled_sets_counterField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool accounting_print_stapled_sets_counterSpecified {
            get {
                return this.accounting_print_stapled_sets_counterFieldSpecified;
            }
            set {
                this.accounting_print_stapled_sets_counterFieldSpecified = value;
            }
        }

        /// <remarks/>
        public uint accounting_print_linear_feet_counter {
            get {
                return this.accounting_print_linear_feet_counterField;
            }
            set {
                this.accounting_print_linear_feet_counterField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool accounting_print_linear_feet_counterSpecified {
            get {
                return this.accounting_print_linear_feet_counterFieldSpecified;
            }
            set {
                this.accounting_print_linear_feet_counterFieldSpecified = value;
            }
        }

        /// <remarks/>
        public uint accounting_print_level1_pages_counter {
            get {
                return this.accounting_print_level1_pages_counterField;
            }
            set {
                this.accounting_print_level1_pages_counterField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool accounting_print_level1_pages_counterSpecified {
            get {
                return this.accounting_print_level1_pages_counterFieldSpecified;
            }
            set {
                this.accounting_print_level1_pages_counterFieldSpecified = value;
            }
        }

        /// <remarks/>
        public uint accounting_print_level2_pages_counter {
            get {
                return this.accounting_print_level2_pages_counterField;
            }
            set {
                this.accounting_print_level2_pages_counterField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool accounting_print_level2_pages_counterSpecified {
            get {
                return this.accounting_print_level2_pages_counterFieldSpecified;
            }
            set {
                this.accounting_print_level2_pages_counterFieldSpecified = value;
            }
        }

        /// <remarks/>
        public uint accounting_print_level3_pages_counter {
            get {
                return this.accounting_print_level3_pages_counterField;
            }
            set {
                this.accounting_print_level3_pages_counterField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool accounting_print_level3_pages_counterSpecified {
            get {
                return this.accounting_print_level3_pages_counterFieldSpecified;
            }
            set {
                this.accounting_print_level3_pages_counterFieldSpecified = value;
            }
        }

        /// <remarks/>
        public uint accounting_print_color_usage_professional_counter {
            get {
                return this.accounting_print_color_usage_professional_counterField;
            }
            set {
                this.accounting_print_color_usage_professional_counterField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool accounting_print_color_usage_professional_counterSpecified {
            get {
                return this.accounting_print_color_usage_professional_counterFieldSpecified;
            }
            set {
                this.accounting_print_color_usage_professional_counterFieldSpecified = value;
            }
        }

        /// <remarks/>
        public uint accounting_print_color_usage_professional_accent_counter {
            get {
                return this.accounting_print_color_usage_professional_accent_counterField;
            }
            set {
                this.accounting_print_color_usage_professional_accent_counterField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool accounting_print_color_usage_professional_accent_counterSpecified {
            get {
                return this.accounting_print_color_usage_professional_accent_counterFieldSpecified;
            }
            set {
                this.accounting_print_color_usage_professional_accent_counterFieldSpecified = value;
            }
        }

        /// <remarks/>
        public uint accounting_print_color_usage_office_counter {
            get {
                return this.accounting_print_color_usage_office_counterField;
            }
            set {
                this.accounting_print_color_usage_office_counterField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool accounting_print_color_usage_office_counterSpecified {
            get {
                return this.accounting_print_color_usage_office_counterFieldSpecified;
            }
            set {
                this.accounting_print_color_usage_office_counterFieldSpecified = value;
            }
        }

        /// <remarks/>
        public uint accounting_print_color_usage_office_accent_counter {
            get {
                return this.accounting_print_color_usage_office_accent_counterField;
            }
            set {
                this.accounting_print_color_usage_office_accent_counterField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool accounting_print_color_usage_office_accent_counterSpecified {
            get {
                return this.accounting_print_color_usage_office_accent_counterFieldSpecified;
            }
            set {
                this.accounting_print_color_usage_office_accent_counterFieldSpecified = value;
            }
        }
    }
}
