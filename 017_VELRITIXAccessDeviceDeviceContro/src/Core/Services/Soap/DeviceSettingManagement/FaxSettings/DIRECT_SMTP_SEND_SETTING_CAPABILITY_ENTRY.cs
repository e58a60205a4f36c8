namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings {
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
    public class DIRECT_SMTP_SEND_SETTING_CAPABILITY_ENTRY {
        
        private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY sender_addressField;
        
        private VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY port_numberField;
        
        private VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY timeoutField;
        
        public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY sender_address {
            get {
                return this.sender_addressField;
            }
            set {
                this.sender_addressField = value;
            }
        }
        
        public VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY port_number {
            get {
                return this.port_numberField;
            }
            set {
                this.port_numberField = value;
            }
        }
        
        public VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY timeout {
            get {
                return this.timeoutField;
            }
            set {
                this.timeoutField = value;
            }
        }
    }
}
