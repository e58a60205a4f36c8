namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public partial class KEY_BOARD_SETTING_CAPABILITY_ENTRY {
        
        private FULL_KEY_BOARD_SETTING_TYPE_CAPABILITY_ENTRY full_key_boardField;
        
        private USB_KEY_BOARD_MODE_TYPE_CAPABILITY_ENTRY usb_key_boardField;
        
        private KEY_BOARD_INPUT_TYPE_CAPABILITY_ENTRY key_board_input_typeField;
        
        public FULL_KEY_BOARD_SETTING_TYPE_CAPABILITY_ENTRY full_key_board {
            get {
                return this.full_key_boardField;
            }
            set {
                this.full_key_boardField = value;
            }
        }
        
        public USB_KEY_BOARD_MODE_TYPE_CAPABILITY_ENTRY usb_key_board {
            get {
                return this.usb_key_boardField;
            }
            set {
                this.usb_key_boardField = value;
            }
        }
        
        public KEY_BOARD_INPUT_TYPE_CAPABILITY_ENTRY key_board_input_type {
            get {
                return this.key_board_input_typeField;
            }
            set {
                this.key_board_input_typeField = value;
            }
        }
    }
}
