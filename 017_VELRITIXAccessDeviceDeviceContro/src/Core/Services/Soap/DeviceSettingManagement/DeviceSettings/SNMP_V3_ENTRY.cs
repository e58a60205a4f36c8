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
    public class SNMP_V3_ENTRY {
        
        private ON_OFF_TYPE protocol_modeField;
        
        private bool protocol_modeFieldSpecified;
        
        private SNMP_V3_ENCRYPTION_TYPE encryption_modeField;
        
        private bool encryption_modeFieldSpecified;
        
        private SNMP_V3_HASH_TYPE hash_modeField;
        
        private bool hash_modeFieldSpecified;
        
        private ON_OFF_TYPE authentication_modeField;
        
        private bool authentication_modeFieldSpecified;
        
        private ON_OFF_TYPE privacy_modeField;
        
        private bool privacy_modeFieldSpecified;
        
        private string read_user_nameField;
        
        private string read_user_passwordField;
        
        private string read_write__user_nameField;
        
        private string read_write__user_passwordField;
        
        private AVAILABLE_NETWORK_TYPE[] available_networkField;
        
        private string read_user_authentication_passwordField;
        
        private string read_user_encryption_passwordField;
        
        private string read_write_user_authentication_passwordField;
        
        private string read_write_user_encryption_passwordField;
        
        public ON_OFF_TYPE protocol_mode {
            get {
                return this.protocol_modeField;
            }
            set {
                this.protocol_modeField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool protocol_modeSpecified {
            get {
                return this.protocol_modeFieldSpecified;
            }
            set {
                this.protocol_modeFieldSpecified = value;
            }
        }
        
        public SNMP_V3_ENCRYPTION_TYPE encryption_mode {
            get {
                return this.encryption_modeField;
            }
            set {
                this.encryption_modeField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool encryption_modeSpecified {
            get {
                return this.encryption_modeFieldSpecified;
            }
            set {
                this.encryption_modeFieldSpecified = value;
            }
        }
        
        public SNMP_V3_HASH_TYPE hash_mode {
            get {
                return this.hash_modeField;
            }
            set {
                this.hash_modeField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool hash_modeSpecified {
            get {
                return this.hash_modeFieldSpecified;
            }
            set {
                this.hash_modeFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE authentication_mode {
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
        
        public ON_OFF_TYPE privacy_mode {
            get {
                return this.privacy_modeField;
            }
            set {
                this.privacy_modeField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool privacy_modeSpecified {
            get {
                return this.privacy_modeFieldSpecified;
            }
            set {
                this.privacy_modeFieldSpecified = value;
            }
        }
        
        public string read_user_name {
            get {
                return this.read_user_nameField;
            }
            set {
                this.read_user_nameField = value;
            }
        }
        
        public string read_user_password {
            get {
                return this.read_user_passwordField;
            }
            set {
                this.read_user_passwordField = value;
            }
        }
        
        public string read_write__user_name {
            get {
                return this.read_write__user_nameField;
            }
            set {
                this.read_write__user_nameField = value;
            }
        }
        
        public string read_write__user_password {
            get {
                return this.read_write__user_passwordField;
            }
            set {
                this.read_write__user_passwordField = value;
            }
        }
        
        [XmlElementAttribute("available_network")]
        public AVAILABLE_NETWORK_TYPE[] available_network {
            get {
                return this.available_networkField;
            }
            set {
                this.available_networkField = value;
            }
        }
        
        public string read_user_authentication_password {
            get {
                return this.read_user_authentication_passwordField;
            }
            set {
                this.read_user_authentication_passwordField = value;
            }
        }
        
        public string read_user_encryption_password {
            get {
                return this.read_user_encryption_passwordField;
            }
            set {
                this.read_user_encryption_passwordField = value;
            }
        }
        
        public string read_write_user_authentication_password {
            get {
                return this.read_write_user_authentication_passwordField;
            }
            set {
                this.read_write_user_authentication_passwordField = value;
            }
        }
        
        public string read_write_user_encryption_password {
            get {
                return this.read_write_user_encryption_passwordField;
            }
            set {
                this.read_write_user_encryption_passwordField = value;
            }
        }
    }
}
