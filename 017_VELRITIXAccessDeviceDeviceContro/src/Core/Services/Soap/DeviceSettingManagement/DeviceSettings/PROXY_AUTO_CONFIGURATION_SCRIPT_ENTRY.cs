namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public class PROXY_AUTO_CONFIGURATION_SCRIPT_ENTRY {
        
        private ON_OFF_TYPE script_enableField;
        
        private bool script_enableFieldSpecified;
        
        private string script_addressField;
        
        public ON_OFF_TYPE script_enable {
            get {
                return this.script_enableField;
            }
            set {
                this.script_enableField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool script_enableSpecified {
            get {
                return this.script_enableFieldSpecified;
            }
            set {
                this.script_enableFieldSpecified = value;
            }
        }
        
        public string script_address {
            get {
                return this.script_addressField;
            }
            set {
                this.script_addressField = value;
            }
        }
    }
}
