namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public class ENHANCED_WSD_ENTRY {
        
        private ON_OFF_TYPE protocol_modeField;
        
        private bool protocol_modeFieldSpecified;
        
        private ON_OFF_TYPE ssl_protocol_modeField;
        
        private bool ssl_protocol_modeFieldSpecified;
        
        private AVAILABLE_NETWORK_TYPE[] available_networkField;
        
        private AVAILABLE_NETWORK_TYPE[] ssl_available_networkField;
        
        public ON_OFF_TYPE protocol_mode {
            get {
                return this.protocol_modeField;
            }
            set {
                this.protocol_modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool protocol_modeSpecified {
            get {
                return this.protocol_modeFieldSpecified;
            }
            set {
                this.protocol_modeFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE ssl_protocol_mode {
            get {
                return this.ssl_protocol_modeField;
            }
            set {
                this.ssl_protocol_modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ssl_protocol_modeSpecified {
            get {
                return this.ssl_protocol_modeFieldSpecified;
            }
            set {
                this.ssl_protocol_modeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("available_network")]
        public AVAILABLE_NETWORK_TYPE[] available_network {
            get {
                return this.available_networkField;
            }
            set {
                this.available_networkField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ssl_available_network")]
        public AVAILABLE_NETWORK_TYPE[] ssl_available_network {
            get {
                return this.ssl_available_networkField;
            }
            set {
                this.ssl_available_networkField = value;
            }
        }
    }
}
