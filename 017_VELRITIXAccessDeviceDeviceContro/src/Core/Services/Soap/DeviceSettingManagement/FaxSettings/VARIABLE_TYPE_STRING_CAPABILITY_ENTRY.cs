namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings {
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
    public class VARIABLE_TYPE_STRING_CAPABILITY_ENTRY {
        
        private int min_lengthField;
        
        private int max_lengthField;
        
        private CHARACTER_INPUT_TYPE character_input_typeField;
        
        private READ_WRITE_TYPE read_writeField;
        
        public int min_length {
            get {
                return this.min_lengthField;
            }
            set {
                this.min_lengthField = value;
            }
        }
        
        public int max_length {
            get {
                return this.max_lengthField;
            }
            set {
                this.max_lengthField = value;
            }
        }
        
        public CHARACTER_INPUT_TYPE character_input_type {
            get {
                return this.character_input_typeField;
            }
            set {
                this.character_input_typeField = value;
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
