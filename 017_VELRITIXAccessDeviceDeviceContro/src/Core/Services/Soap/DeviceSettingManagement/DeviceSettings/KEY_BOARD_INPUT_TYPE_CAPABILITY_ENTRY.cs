namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public partial class KEY_BOARD_INPUT_TYPE_CAPABILITY_ENTRY {
        
        private KEY_BOARD_INPUT_TYPE[] key_board_inputField;
        
        private READ_WRITE_TYPE read_writeField;
        
        [System.Xml.Serialization.XmlElementAttribute("key_board_input")]
        public KEY_BOARD_INPUT_TYPE[] key_board_input {
            get {
                return this.key_board_inputField;
            }
            set {
                this.key_board_inputField = value;
            }
        }
        
        public READ_WRITE_TYPE read_write {
            get {
                return this.read_writeField;
            }
            set {
                this.read_writeField = value;
            }
        }
    }
}
