namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings
{
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;
    
    
    [GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public class SECURE_PROTOCOLS_ENTRY {
        
        private ON_OFF_TYPE ssl_modeField;
        
        private bool ssl_modeFieldSpecified;
        
        private SECURE_PROTOCOLS_SERVER_ENTRY server_settingField;
        
        private SECURE_PROTOCOLS_CLIENT_ENTRY client_settingField;
        
        private SECURE_PROTOCOLS_CERTIFICATE_ENTRY certificate_settingField;
        
        public ON_OFF_TYPE ssl_mode {
            get {
                return this.ssl_modeField;
            }
            set {
                this.ssl_modeField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool ssl_modeSpecified {
            get {
                return this.ssl_modeFieldSpecified;
            }
            set {
                this.ssl_modeFieldSpecified = value;
            }
        }
        
        public SECURE_PROTOCOLS_SERVER_ENTRY server_setting {
            get {
                return this.server_settingField;
            }
            set {
                this.server_settingField = value;
            }
        }
        
        public SECURE_PROTOCOLS_CLIENT_ENTRY client_setting {
            get {
                return this.client_settingField;
            }
            set {
                this.client_settingField = value;
            }
        }
        
        public SECURE_PROTOCOLS_CERTIFICATE_ENTRY certificate_setting {
            get {
                return this.certificate_settingField;
            }
            set {
                this.certificate_settingField = value;
            }
        }
    }
}
