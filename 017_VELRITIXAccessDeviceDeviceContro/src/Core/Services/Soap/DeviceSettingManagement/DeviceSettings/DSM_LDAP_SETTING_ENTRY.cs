namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public class DSM_LDAP_SETTING_ENTRY {
        
        private LDAP_ENCRYPTION_TYPE ldaps_protocol_modeField;
        
        private bool ldaps_protocol_modeFieldSpecified;
        
        private string server_nameField;
        
        private int port_numberField;
        
        private bool port_numberFieldSpecified;
        
        private int search_timeoutField;
        
        private bool search_timeoutFieldSpecified;
        
        private LDAP_AUTHENTICATION_MODE_TYPE authentication_modeField;
        
        private bool authentication_modeFieldSpecified;
        
        public LDAP_ENCRYPTION_TYPE ldaps_protocol_mode {
            get {
                return this.ldaps_protocol_modeField;
            }
            set {
                this.ldaps_protocol_modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ldaps_protocol_modeSpecified {
            get {
                return this.ldaps_protocol_modeFieldSpecified;
            }
            set {
                this.ldaps_protocol_modeFieldSpecified = value;
            }
        }
        
        public string server_name {
            get {
                return this.server_nameField;
            }
            set {
                this.server_nameField = value;
            }
        }
        
        public int port_number {
            get {
                return this.port_numberField;
            }
            set {
                this.port_numberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool port_numberSpecified {
            get {
                return this.port_numberFieldSpecified;
            }
            set {
                this.port_numberFieldSpecified = value;
            }
        }
        
        public int search_timeout {
            get {
                return this.search_timeoutField;
            }
            set {
                this.search_timeoutField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool search_timeoutSpecified {
            get {
                return this.search_timeoutFieldSpecified;
            }
            set {
                this.search_timeoutFieldSpecified = value;
            }
        }
        
        public LDAP_AUTHENTICATION_MODE_TYPE authentication_mode {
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
    }
}
