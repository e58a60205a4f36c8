#pragma warning disable CS1591
namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/panel_setting")]
    public class BOX_PRINT_QUICK_SETUP_ENTRY {
        
        private PANEL_QUICK_SETUP_KEY_TYPE paper_selectionField;
        
        private bool paper_selectionFieldSpecified;
        
        private PANEL_QUICK_SETUP_KEY_TYPE collate_offsetField;
        
        private bool collate_offsetFieldSpecified;
        
        private PANEL_QUICK_SETUP_KEY_TYPE staple_punchField;
        
        private bool staple_punchFieldSpecified;
        
        private PANEL_QUICK_SETUP_KEY_TYPE duplexField;
        
        private bool duplexFieldSpecified;
        
        private PANEL_QUICK_SETUP_KEY_TYPE combineField;
        
        private bool combineFieldSpecified;
        
        private PANEL_QUICK_SETUP_KEY_TYPE delete_after_printedField;
        
        private bool delete_after_printedFieldSpecified;
        
        private PANEL_QUICK_SETUP_KEY_TYPE quiet_modeField;
        
        private bool quiet_modeFieldSpecified;

        public PANEL_QUICK_SETUP_KEY_TYPE paper_selection {
            get {
                return this.paper_selectionField;
            }
            set {
                this.paper_selectionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool paper_selectionSpecified {
            get {
                return this.paper_selectionFieldSpecified;
            }
            set {
                this.paper_selectionFieldSpecified = value;
            }
        }
        
        public PANEL_QUICK_SETUP_KEY_TYPE collate_offset {
            get {
                return this.collate_offsetField;
            }
            set {
                this.collate_offsetField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool collate_offsetSpecified {
            get {
                return this.collate_offsetFieldSpecified;
            }
            set {
                this.collate_offsetFieldSpecified = value;
            }
        }
        
        public PANEL_QUICK_SETUP_KEY_TYPE staple_punch {
            get {
                return this.staple_punchField;
            }
            set {
                this.staple_punchField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool staple_punchSpecified {
            get {
                return this.staple_punchFieldSpecified;
            }
            set {
                this.staple_punchFieldSpecified = value;
            }
        }
        
        public PANEL_QUICK_SETUP_KEY_TYPE duplex {
            get {
                return this.duplexField;
            }
            set {
                this.duplexField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool duplexSpecified {
            get {
                return this.duplexFieldSpecified;
            }
            set {
                this.duplexFieldSpecified = value;
            }
        }
        
        public PANEL_QUICK_SETUP_KEY_TYPE combine {
            get {
                return this.combineField;
            }
            set {
                this.combineField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool combineSpecified {
            get {
                return this.combineFieldSpecified;
            }
            set {
                this.combineFieldSpecified = value;
            }
        }
        
        public PANEL_QUICK_SETUP_KEY_TYPE delete_after_printed {
            get {
                return this.delete_after_printedField;
            }
            set {
                this.delete_after_printedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool delete_after_printedSpecified {
            get {
                return this.delete_after_printedFieldSpecified;
            }
            set {
                this.delete_after_printedFieldSpecified = value;
            }
        }
        
        public PANEL_QUICK_SETUP_KEY_TYPE quiet_mode {
            get {
                return this.quiet_modeField;
            }
            set {
                this.quiet_modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool quiet_modeSpecified {
            get {
                return this.quiet_modeFieldSpecified;
            }
            set {
                this.quiet_modeFieldSpecified = value;
            }
        }
    }
}
#pragma warning restore CS1591
