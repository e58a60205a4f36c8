namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public partial class SECURITY_KIT_SETTING_CAPABILITY_ENTRY {
        
        private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY security_setting_passwordField;
        
        private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY data_for_generating_encryption_keyField;
        
        private OVERWRITE_FREQUENCY_TYPE_CAPABILITY_ENTRY hdd_overwrite_frequencyField;
        
        public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY security_setting_password {
            get {
                return this.security_setting_passwordField;
            }
            set {
                this.security_setting_passwordField = value;
            }
        }
        
        public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY data_for_generating_encryption_key {
            get {
                return this.data_for_generating_encryption_keyField;
            }
            set {
                this.data_for_generating_encryption_keyField = value;
            }
        }
        
        public OVERWRITE_FREQUENCY_TYPE_CAPABILITY_ENTRY hdd_overwrite_frequency {
            get {
                return this.hdd_overwrite_frequencyField;
            }
            set {
                this.hdd_overwrite_frequencyField = value;
            }
        }
    }
}
