namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings
{
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public class LPD_ENTRY {
        
        private ON_OFF_TYPE __protocol_modeField;
        
        private bool __protocol_modeFieldSpecified;
        
        private AVAILABLE_NETWORK_TYPE[] __available_networkField;
        
        public ON_OFF_TYPE protocol_mode {
            get {
                return this.__protocol_modeField;
            }
            set {
                this.__protocol_modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool protocol_modeSpecified {
            get {
                return this.__protocol_modeFieldSpecified;
            }
            set {
                this.__protocol_modeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("available_network")]
        public AVAILABLE_NETWORK_TYPE[] available_network {
            get {
                return this.__available_networkField;
            }
            set {
                this.__available_networkField = value;
            }
        }
    }
}
