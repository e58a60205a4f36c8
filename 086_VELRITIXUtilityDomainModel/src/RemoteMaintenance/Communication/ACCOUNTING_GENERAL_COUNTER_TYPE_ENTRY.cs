namespace VELRITIX.Utility.DomainModel.RemoteMaintenance.Communication {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ACCOUNTING_GENERAL_COUNTER_TYPE_ENTRY {
        uint totalField;
        bool totalFieldSpecified;
        uint black_and_whiteField;
        bool black_and_whiteFieldSpecified;
        uint color_totalField;
        bool color_totalFieldSpecified;
        uint full_colorField;
        bool full_colorFieldSpecified;
        uint two_colorField;
        bool two_colorFieldSpecified;
        uint single_colorField;
        bool single_colorFieldSpecified;
        uint duplexField;
        bool duplexFieldSpecified;

        /// <remarks/>
        public uint total {
            get {
                return this.totalField;
            }
            set {
                this.totalField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool totalSpecified {
            get {
                return this.totalFieldSpecified;
            }
            set {
                this.totalFieldSpecified = value;
            }
        }

        /// <remarks/>
        public uint black_and_white {
            get {
                return this.black_and_whiteField;
            }
            set {
                this.black_and_whiteField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool black_and_whiteSpecified {
            get {
                return this.black_and_whiteFieldSpecified;
            }
            set {
                this.black_and_whiteFieldSpecified = value;
            }
        }

        /// <remarks/>
        public uint color_total {
            get {
                return this.color_totalField;
            }
            set {
                this.color_totalField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool color_totalSpecified {
            get {
                return this.color_totalFieldSpecified;
            }
            set {
                this.color_totalFieldSpecified = value;
            }
        }

        /// <remarks/>
        public uint full_color {
            get {
                return this.full_colorField;
            }
            set {
                this.full_colorField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool full_colorSpecified {
            get {
                return this.full_colorFieldSpecified;
            }
            set {
                this.full_colorFieldSpecified = value;
            }
        }

        /// <remarks/>
        public uint two_color {
            get {
                return this.two_colorField;
            }
            set {
                this.two_colorField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool two_colorSpecified {
            get {
                return this.two_colorFieldSpecified;
            }
            set {
                this.two_colorFieldSpecified = value;
            }
        }

        /// <remarks/>
        public uint single_color {
            get {
                return this.single_colorField;
            }
            set {
                this.single_colorField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool single_colorSpecified {
            get {
                return this.single_colorFieldSpecified;
            }
            set {
                this.single_colorFieldSpecified = value;
            }
        }

        /// <remarks/>
        public uint duplex {
            get {
                return this.duplexField;
            }
            set {
                this.duplexField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool duplexSpecified {
            get {
                return this.duplexFieldSpecified;
            }
            set {
                this.duplexFieldSpecified = value;
            }
        }
    }
}
