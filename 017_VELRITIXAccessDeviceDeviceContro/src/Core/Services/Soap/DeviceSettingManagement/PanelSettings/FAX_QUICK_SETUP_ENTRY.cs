namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/panel_setting")]
    public class FAX_QUICK_SETUP_ENTRY {
        
        private PANEL_QUICK_SETUP_KEY_TYPE original_sizeField;
        
        private bool original_sizeFieldSpecified;
        
        private PANEL_QUICK_SETUP_KEY_TYPE _2_side_book_originalField;
        
        private bool _2_side_book_originalFieldSpecified;
        
        private PANEL_QUICK_SETUP_KEY_TYPE sending_sizeField;
        
        private bool sending_sizeFieldSpecified;
        
        private PANEL_QUICK_SETUP_KEY_TYPE original_orientationField;
        
        private bool original_orientationFieldSpecified;
        
        private PANEL_QUICK_SETUP_KEY_TYPE densityField;
        
        private bool densityFieldSpecified;
        
        private PANEL_QUICK_SETUP_KEY_TYPE original_imageField;
        
        private bool original_imageFieldSpecified;
        
        private PANEL_QUICK_SETUP_KEY_TYPE fax_tx_resolutionField;
        
        private bool fax_tx_resolutionFieldSpecified;
        
        private PANEL_QUICK_SETUP_KEY_TYPE zoomField;
        
        private bool zoomFieldSpecified;
        
        private PANEL_QUICK_SETUP_KEY_TYPE continuous_scanField;
        
        private bool continuous_scanFieldSpecified;
        
        private PANEL_QUICK_SETUP_KEY_TYPE quiet_modeField;
        
        private bool quiet_modeFieldSpecified;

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

        public PANEL_QUICK_SETUP_KEY_TYPE _2_side_book_original {
            get {
                return this._2_side_book_originalField;
            }
            set {
                this._2_side_book_originalField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool _2_side_book_originalSpecified {
            get {
                return this._2_side_book_originalFieldSpecified;
            }
            set {
                this._2_side_book_originalFieldSpecified = value;
            }
        }

        public PANEL_QUICK_SETUP_KEY_TYPE sending_size {
            get {
                return this.sending_sizeField;
            }
            set {
                this.sending_sizeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool sending_sizeSpecified {
            get {
                return this.sending_sizeFieldSpecified;
            }
            set {
                this.sending_sizeFieldSpecified = value;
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

        public PANEL_QUICK_SETUP_KEY_TYPE fax_tx_resolution {
            get {
                return this.fax_tx_resolutionField;
            }
            set {
                this.fax_tx_resolutionField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool fax_tx_resolutionSpecified {
            get {
                return this.fax_tx_resolutionFieldSpecified;
            }
            set {
                this.fax_tx_resolutionFieldSpecified = value;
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
