namespace VELRITIX.Utility.DomainModel.RemoteMaintenance.Communication {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ACCOUNTING_COLOR_COVERAGE_COUNTER_COLOR_ENTRY {
        uint highField;
        bool highFieldSpecified;
        uint middleField;
        bool middleFieldSpecified;
        uint lowField;

        /// <remarks/>
        public uint high {
            get {
                return this.highField;
            }
            set {
                this.highField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool highSpecified {
            get {
                return this.highFieldSpecified;
            }
            set {
                this.highFieldSpecified = value;
            }
        }

        /// <remarks/>
        public uint middle {
            get {
                return this.middleField;
            }
            set {
                this.middleField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool middleSpecified {
            get {
                return this.middleFieldSpecified;
            }
            set {
                this.middleFieldSpecified = value;
            }
        }

        /// <remarks/>
        public uint low {
            get {
                return this.lowField;
            }
            set {
                this.lowField = value;
            }
        }
    }
}
