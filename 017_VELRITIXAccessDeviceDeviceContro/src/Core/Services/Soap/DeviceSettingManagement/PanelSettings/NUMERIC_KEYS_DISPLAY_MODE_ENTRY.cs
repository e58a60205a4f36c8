namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/panel_setting")]
    public class NUMERIC_KEYS_DISPLAY_MODE_ENTRY {
        
        private ON_OFF_TYPE display_mode_copyField;
        
        private bool display_mode_copyFieldSpecified;
        
        private ON_OFF_TYPE display_mode_hypasField;
        
        private bool display_mode_hypasFieldSpecified;
        
        private NUMERIC_KEY_DISPLAY_LAYOUT_TYPE display_layoutField;
        
        private bool display_layoutFieldSpecified;

        public ON_OFF_TYPE display_mode_copy {
            get {
                return this.display_mode_copyField;
            }
            set {
                this.display_mode_copyField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool display_mode_copySpecified {
            get {
                return this.display_mode_copyFieldSpecified;
            }
            set {
                this.display_mode_copyFieldSpecified = value;
            }
        }

        public ON_OFF_TYPE display_mode_hypas {
            get {
                return this.display_mode_hypasField;
            }
            set {
                this.display_mode_hypasField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool display_mode_hypasSpecified {
            get {
                return this.display_mode_hypasFieldSpecified;
            }
            set {
                this.display_mode_hypasFieldSpecified = value;
            }
        }

        public NUMERIC_KEY_DISPLAY_LAYOUT_TYPE display_layout {
            get {
                return this.display_layoutField;
            }
            set {
                this.display_layoutField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool display_layoutSpecified {
            get {
                return this.display_layoutFieldSpecified;
            }
            set {
                this.display_layoutFieldSpecified = value;
            }
        }
    }
}
