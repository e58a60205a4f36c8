namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public class IPP_AUTHENTICATION_ENTRY {
        
        private ON_OFF_TYPE authentication_modeField;
        
        private bool authentication_modeFieldSpecified;
        
        private string default_user_nameField;
        
        public ON_OFF_TYPE authentication_mode {
            get {
                return this.authentication_modeField;
            }
            set {
                this.authentication_modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool authentication_modeSpecified {
            get {
                return this.authentication_modeFieldSpecified;
            }
            set {
                this.authentication_modeFieldSpecified = value;
            }
        }
        
        public string default_user_name {
            get {
                return this.default_user_nameField;
            }
            set {
                this.default_user_nameField = value;
            }
        }
    }
}
