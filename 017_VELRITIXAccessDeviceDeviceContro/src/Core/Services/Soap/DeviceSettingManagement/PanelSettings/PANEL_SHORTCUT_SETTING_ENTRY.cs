namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/panel_setting")]
    public class PANEL_SHORTCUT_SETTING_ENTRY {
        
        private SHORTCUT_SETTING_ENTRY[] copyField;
        
        private SHORTCUT_SETTING_ENTRY[] sendField;
        
        private SHORTCUT_SETTING_ENTRY[] box_storeField;
        
        private SHORTCUT_SETTING_ENTRY[] box_printField;
        
        private SHORTCUT_SETTING_ENTRY[] box_sendField;
        
        private SHORTCUT_SETTING_ENTRY[] faxField;

        [System.Xml.Serialization.XmlElementAttribute("copy")]
        public SHORTCUT_SETTING_ENTRY[] copy {
            get {
                return this.copyField;
            }
            set {
                this.copyField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("send")]
        public SHORTCUT_SETTING_ENTRY[] send {
            get {
                return this.sendField;
            }
            set {
                this.sendField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("box_store")]
        public SHORTCUT_SETTING_ENTRY[] box_store {
            get {
                return this.box_storeField;
            }
            set {
                this.box_storeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("box_print")]
        public SHORTCUT_SETTING_ENTRY[] box_print {
            get {
                return this.box_printField;
            }
            set {
                this.box_printField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("box_send")]
        public SHORTCUT_SETTING_ENTRY[] box_send {
            get {
                return this.box_sendField;
            }
            set {
                this.box_sendField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("fax")]
        public SHORTCUT_SETTING_ENTRY[] fax {
            get {
                return this.faxField;
            }
            set {
                this.faxField = value;
            }
        }
    }
}
