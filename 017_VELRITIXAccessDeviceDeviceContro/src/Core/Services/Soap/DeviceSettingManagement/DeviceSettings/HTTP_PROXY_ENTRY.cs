namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public class HTTP_PROXY_ENTRY {
        
        private PROXY_MODE_TYPE proxy_modeField;
        
        private bool proxy_modeFieldSpecified;
        
        private string proxy_server_name_httpField;
        
        private int proxy_port_number_httpField;
        
        private bool proxy_port_number_httpFieldSpecified;
        
        private string proxy_server_name_sslField;
        
        private int proxy_port_number_sslField;
        
        private bool proxy_port_number_sslFieldSpecified;
        
        private string not_use_proxyField;
        
        private PROXY_ACCOUNT_ENTRY[] proxy_accountField;
        
        private PROXY_AUTO_CONFIGURATION_SCRIPT_ENTRY proxy_auto_configuration_scriptField;
        
        private ON_OFF_TYPE proxy_auto_detect_settingField;
        
        private bool proxy_auto_detect_settingFieldSpecified;
        
        public PROXY_MODE_TYPE proxy_mode {
            get {
                return this.proxy_modeField;
            }
            set {
                this.proxy_modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool proxy_modeSpecified {
            get {
                return this.proxy_modeFieldSpecified;
            }
            set {
                this.proxy_modeFieldSpecified = value;
            }
        }
        
        public string proxy_server_name_http {
            get {
                return this.proxy_server_name_httpField;
            }
            set {
                this.proxy_server_name_httpField = value;
            }
        }
        
        public int proxy_port_number_http {
            get {
                return this.proxy_port_number_httpField;
            }
            set {
                this.proxy_port_number_httpField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool proxy_port_number_httpSpecified {
            get {
                return this.proxy_port_number_httpFieldSpecified;
            }
            set {
                this.proxy_port_number_httpFieldSpecified = value;
            }
        }
        
        public string proxy_server_name_ssl {
            get {
                return this.proxy_server_name_sslField;
            }
            set {
                this.proxy_server_name_sslField = value;
            }
        }
        
        public int proxy_port_number_ssl {
            get {
                return this.proxy_port_number_sslField;
            }
            set {
                this.proxy_port_number_sslField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool proxy_port_number_sslSpecified {
            get {
                return this.proxy_port_number_sslFieldSpecified;
            }
            set {
                this.proxy_port_number_sslFieldSpecified = value;
            }
        }
        
        public string not_use_proxy {
            get {
                return this.not_use_proxyField;
            }
            set {
                this.not_use_proxyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("proxy_account")]
        public PROXY_ACCOUNT_ENTRY[] proxy_account {
            get {
                return this.proxy_accountField;
            }
            set {
                this.proxy_accountField = value;
            }
        }
        
        public PROXY_AUTO_CONFIGURATION_SCRIPT_ENTRY proxy_auto_configuration_script {
            get {
                return this.proxy_auto_configuration_scriptField;
            }
            set {
                this.proxy_auto_configuration_scriptField = value;
            }
        }
        
        public ON_OFF_TYPE proxy_auto_detect_setting {
            get {
                return this.proxy_auto_detect_settingField;
            }
            set {
                this.proxy_auto_detect_settingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool proxy_auto_detect_settingSpecified {
            get {
                return this.proxy_auto_detect_settingFieldSpecified;
            }
            set {
                this.proxy_auto_detect_settingFieldSpecified = value;
            }
        }
    }
}
