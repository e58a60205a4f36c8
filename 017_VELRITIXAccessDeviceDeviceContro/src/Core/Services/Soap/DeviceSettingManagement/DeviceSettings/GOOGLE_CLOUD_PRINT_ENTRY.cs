namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public class GOOGLE_CLOUD_PRINT_ENTRY {
        
        private string printer_nameField;
        
        private ON_OFF_TYPE privet_local_discoveryField;
        
        private bool privet_local_discoveryFieldSpecified;
        
        private ON_OFF_TYPE privet_local_printField;
        
        private bool privet_local_printFieldSpecified;
        
        private AVAILABLE_NETWORK_TYPE[] discovery_available_networkField;
        
        private AVAILABLE_NETWORK_TYPE[] print_available_networkField;
        
        private ON_OFF_TYPE http_certificate_validation_modeField;
        
        private bool http_certificate_validation_modeFieldSpecified;
        
        private SERVER_CERTIFICATE_VALIDATION_SETTING_ENTRY certificate_validation_settingField;
        
        public string printer_name {
            get {
                return this.printer_nameField;
            }
            set {
                this.printer_nameField = value;
            }
        }
        
        public ON_OFF_TYPE privet_local_discovery {
            get {
                return this.privet_local_discoveryField;
            }
            set {
                this.privet_local_discoveryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool privet_local_discoverySpecified {
            get {
                return this.privet_local_discoveryFieldSpecified;
            }
            set {
                this.privet_local_discoveryFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE privet_local_print {
            get {
                return this.privet_local_printField;
            }
            set {
                this.privet_local_printField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool privet_local_printSpecified {
            get {
                return this.privet_local_printFieldSpecified;
            }
            set {
                this.privet_local_printFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("discovery_available_network")]
        public AVAILABLE_NETWORK_TYPE[] discovery_available_network {
            get {
                return this.discovery_available_networkField;
            }
            set {
                this.discovery_available_networkField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("print_available_network")]
        public AVAILABLE_NETWORK_TYPE[] print_available_network {
            get {
                return this.print_available_networkField;
            }
            set {
                this.print_available_networkField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute()]
        public ON_OFF_TYPE http_certificate_validation_mode {
            get {
                return this.http_certificate_validation_modeField;
            }
            set {
                this.http_certificate_validation_modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool http_certificate_validation_modeSpecified {
            get {
                return this.http_certificate_validation_modeFieldSpecified;
            }
            set {
                this.http_certificate_validation_modeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute()]
        public SERVER_CERTIFICATE_VALIDATION_SETTING_ENTRY certificate_validation_setting {
            get {
                return this.certificate_validation_settingField;
            }
            set {
                this.certificate_validation_settingField = value;
            }
        }
    }
}
