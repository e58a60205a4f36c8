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
    public class MULTI_LDAP_SERVER_SETTING_ENTRY {
        
        private ON_OFF_TYPE enableField;
        
        private bool enableFieldSpecified;
        
        private string address_book_nameField;
        
        private string server_nameField;
        
        private int port_numberField;
        
        private bool port_numberFieldSpecified;
        
        private int search_timeoutField;
        
        private bool search_timeoutFieldSpecified;
        
        private string user_nameField;
        
        private string passwordField;
        
        private int max_search_resultField;
        
        private bool max_search_resultFieldSpecified;
        
        private string search_baseField;
        
        private LDAP_ENCRYPTION_TYPE ldaps_protocol_modeField;
        
        private bool ldaps_protocol_modeFieldSpecified;
        
        private LDAP_DISPLAY_MODE_TYPE display_modeField;
        
        private bool display_modeFieldSpecified;
        
        private LDAP_AUTHENTICATION_MODE_TYPE authentication_modeField;
        
        private bool authentication_modeFieldSpecified;
        
        public ON_OFF_TYPE enable {
            get {
                return this.enableField;
            }
            set {
                this.enableField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool enableSpecified {
            get {
                return this.enableFieldSpecified;
            }
            set {
                this.enableFieldSpecified = value;
            }
        }
        
        public string address_book_name {
            get {
                return this.address_book_nameField;
            }
            set {
                this.address_book_nameField = value;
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
        
        [XmlIgnoreAttribute()]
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
        
        [XmlIgnoreAttribute()]
        public bool search_timeoutSpecified {
            get {
                return this.search_timeoutFieldSpecified;
            }
            set {
                this.search_timeoutFieldSpecified = value;
            }
        }
        
        public string user_name {
            get {
                return this.user_nameField;
            }
            set {
                this.user_nameField = value;
            }
        }
        
        public string password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
            }
        }
        
        public int max_search_result {
            get {
                return this.max_search_resultField;
            }
            set {
                this.max_search_resultField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool max_search_resultSpecified {
            get {
                return this.max_search_resultFieldSpecified;
            }
            set {
                this.max_search_resultFieldSpecified = value;
            }
        }
        
        public string search_base {
            get {
                return this.search_baseField;
            }
            set {
                this.search_baseField = value;
            }
        }
        
        public LDAP_ENCRYPTION_TYPE ldaps_protocol_mode {
            get {
                return this.ldaps_protocol_modeField;
            }
            set {
                this.ldaps_protocol_modeField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool ldaps_protocol_modeSpecified {
            get {
                return this.ldaps_protocol_modeFieldSpecified;
            }
            set {
                this.ldaps_protocol_modeFieldSpecified = value;
            }
        }
        
        public LDAP_DISPLAY_MODE_TYPE display_mode {
            get {
                return this.display_modeField;
            }
            set {
                this.display_modeField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool display_modeSpecified {
            get {
                return this.display_modeFieldSpecified;
            }
            set {
                this.display_modeFieldSpecified = value;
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
        
        [XmlIgnoreAttribute()]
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
