namespace VELRITIX.Utility.DomainModel.RemoteMaintenance.Communication {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ACCOUNTING_COLOR_MODE_COUNTER_ENTRY {
        uint colorField;
        bool colorFieldSpecified;
        uint single_colorField;
        bool single_colorFieldSpecified;
        uint black_and_whiteField;

        /// <remarks/>
        public uint color {
            get {
                return this.colorField;
            }
            set {
                this.colorField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool colorSpecified {
            get {
                return this.colorFieldSpecified;
            }
            set {
                this.colorFieldSpecified = value;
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
        public uint black_and_white {
            get {
                return this.black_and_whiteField;
            }
            set {
                this.black_and_whiteField = value;
            }
        }
    }
}
