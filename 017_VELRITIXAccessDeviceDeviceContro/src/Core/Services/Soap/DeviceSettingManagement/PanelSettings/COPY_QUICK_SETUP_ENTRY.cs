#pragma warning disable CS1591
namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/panel_setting")]
    public class COPY_QUICK_SETUP_ENTRY {
        
        private PANEL_QUICK_SETUP_KEY_TYPE paper_selectionField;
        
        private bool paper_selectionFieldSpecified;
        
        private PANEL_QUICK_SETUP_KEY_TYPE zoomField;
        
        private bool zoomFieldSpecified;
        
        private PANEL_QUICK_SETUP_KEY_TYPE staple_punchField;
        
        private bool staple_punchFieldSpecified;
        
        private PANEL_QUICK_SETUP_KEY_TYPE densityField;
        
        private bool densityFieldSpecified;
        
        private PANEL_QUICK_SETUP_KEY_TYPE duplexField;
        
        private bool duplexFieldSpecified;
        
        private PANEL_QUICK_SETUP_KEY_TYPE combineField;
        
        private bool combineFieldSpecified;
        
        private PANEL_QUICK_SETUP_KEY_TYPE collate_offsetField;
        
        private bool collate_offsetFieldSpecified;
        
        private PANEL_QUICK_SETUP_KEY_TYPE original_imageField;
        
        private bool original_imageFieldSpecified;
        
        private PANEL_QUICK_SETUP_KEY_TYPE original_sizeField;
        
        private bool original_sizeFieldSpecified;
        
        private PANEL_QUICK_SETUP_KEY_TYPE original_orientationField;
        
        private bool original_orientationFieldSpecified;
        
        private PANEL_QUICK_SETUP_KEY_TYPE color_selectionField;
        
        private bool color_selectionFieldSpecified;
        
        private PANEL_QUICK_SETUP_KEY_TYPE continuous_scanField;
        
        private bool continuous_scanFieldSpecified;
        
        private PANEL_QUICK_SETUP_KEY_TYPE background_density_adjustmentField;
        
        private bool background_density_adjustmentFieldSpecified;
        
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
        
        public PANEL_QUICK_SETUP_KEY_TYPE zoom {
            get {
                return this.zoomField;
            }
            set {
                this.zoomField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool zoomSpecified {
            get {
                return this.zoomFieldSpecified;
            }
            set {
                this.zoomFieldSpecified = value;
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
        
        public PANEL_QUICK_SETUP_KEY_TYPE density {
            get {
                return this.densityField;
            }
            set {
                this.densityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool densitySpecified {
            get {
                return this.densityFieldSpecified;
            }
            set {
                this.densityFieldSpecified = value;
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
        
        public PANEL_QUICK_SETUP_KEY_TYPE original_image {
            get {
                return this.original_imageField;
            }
            set {
                this.original_imageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool original_imageSpecified {
            get {
                return this.original_imageFieldSpecified;
            }
            set {
                this.original_imageFieldSpecified = value;
            }
        }
        
        public PANEL_QUICK_SETUP_KEY_TYPE original_size {
            get {
                return this.original_sizeField;
            }
            set {
                this.original_sizeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool original_sizeSpecified {
            get {
                return this.original_sizeFieldSpecified;
            }
            set {
                this.original_sizeFieldSpecified = value;
            }
        }
        
        public PANEL_QUICK_SETUP_KEY_TYPE original_orientation {
            get {
                return this.original_orientationField;
            }
            set {
                this.original_orientationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool original_orientationSpecified {
            get {
                return this.original_orientationFieldSpecified;
            }
            set {
                this.original_orientationFieldSpecified = value;
            }
        }
        
        public PANEL_QUICK_SETUP_KEY_TYPE color_selection {
            get {
                return this.color_selectionField;
            }
            set {
                this.color_selectionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool color_selectionSpecified {
            get {
                return this.color_selectionFieldSpecified;
            }
            set {
                this.color_selectionFieldSpecified = value;
            }
        }
        
        public PANEL_QUICK_SETUP_KEY_TYPE continuous_scan {
            get {
                return this.continuous_scanField;
            }
            set {
                this.continuous_scanField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool continuous_scanSpecified {
            get {
                return this.continuous_scanFieldSpecified;
            }
            set {
                this.continuous_scanFieldSpecified = value;
            }
        }
        
        public PANEL_QUICK_SETUP_KEY_TYPE background_density_adjustment {
            get {
                return this.background_density_adjustmentField;
            }
            set {
                this.background_density_adjustmentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool background_density_adjustmentSpecified {
            get {
                return this.background_density_adjustmentFieldSpecified;
            }
            set {
                this.background_density_adjustmentFieldSpecified = value;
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
