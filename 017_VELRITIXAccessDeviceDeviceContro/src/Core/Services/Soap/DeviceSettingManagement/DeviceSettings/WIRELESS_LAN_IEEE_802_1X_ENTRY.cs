namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public class WIRELESS_LAN_IEEE_802_1X_ENTRY {
        
        private WIRELESS_LAN_IEEE_802_1X_AUTHENTICATION_TYPE authentication_modeField;
        
        private bool authentication_modeFieldSpecified;
        
        private string user_nameField;
        
        private string passwordField;
        
        private WIRELESS_LAN_IEEE_802_1X_INNER_PROTOCOL_TYPE inner_protocolField;
        
        private bool inner_protocolFieldSpecified;
        
        private string common_nameField;
        
        private WIRELESS_LAN_IEEE_802_1X_COMMON_NAME_CHECK_TYPE check_modeField;
        
        private bool check_modeFieldSpecified;
        
        private ON_OFF_TYPE expiration_verificationField;
        
        private bool expiration_verificationFieldSpecified;
        
        public WIRELESS_LAN_IEEE_802_1X_AUTHENTICATION_TYPE authentication_mode {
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
        
        public WIRELESS_LAN_IEEE_802_1X_INNER_PROTOCOL_TYPE inner_protocol {
            get {
                return this.inner_protocolField;
            }
            set {
                this.inner_protocolField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool inner_protocolSpecified {
            get {
                return this.inner_protocolFieldSpecified;
            }
            set {
                this.inner_protocolFieldSpecified = value;
            }
        }
        
        public string common_name {
            get {
                return this.common_nameField;
            }
            set {
                this.common_nameField = value;
            }
        }
        
        public WIRELESS_LAN_IEEE_802_1X_COMMON_NAME_CHECK_TYPE check_mode {
            get {
                return this.check_modeField;
            }
            set {
                this.check_modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool check_modeSpecified {
            get {
                return this.check_modeFieldSpecified;
            }
            set {
                this.check_modeFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE expiration_verification {
            get {
                return this.expiration_verificationField;
            }
            set {
                this.expiration_verificationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool expiration_verificationSpecified {
            get {
                return this.expiration_verificationFieldSpecified;
            }
            set {
                this.expiration_verificationFieldSpecified = value;
            }
        }
    }
}
