namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings
{
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public class IEEE_802_1X_ENTRY {
        
        private ON_OFF_TYPE __protocol_modeField;
        
        private bool __protocol_modeFieldSpecified;
        
        private IEEE_802_1X_AUTHENTICATION_TYPE __authentication_modeField;
        
        private bool __authentication_modeFieldSpecified;
        
        private string __user_nameField;
        
        private string __passwordField;
        
        private string __common_nameField;
        
        private IEEE_802_1X_COMMON_NAME_CHECK_TYPE __check_modeField;
        
        private bool __check_modeFieldSpecified;
        
        private ON_OFF_TYPE __expiration_verificationField;
        
        private bool __expiration_verificationFieldSpecified;
        
        private IEEE_802_1X_INNER_PROTOCOL_TYPE __inner_protocolField;
        
        private bool __inner_protocolFieldSpecified;
        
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
        
        public IEEE_802_1X_AUTHENTICATION_TYPE authentication_mode {
            get {
                return this.__authentication_modeField;
            }
            set {
                this.__authentication_modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool authentication_modeSpecified {
            get {
                return this.__authentication_modeFieldSpecified;
            }
            set {
                this.__authentication_modeFieldSpecified = value;
            }
        }
        
        public string user_name {
            get {
                return this.__user_nameField;
            }
            set {
                this.__user_nameField = value;
            }
        }
        
        public string password {
            get {
                return this.__passwordField;
            }
            set {
                this.__passwordField = value;
            }
        }
        
        public string common_name {
            get {
                return this.__common_nameField;
            }
            set {
                this.__common_nameField = value;
            }
        }
        
        public IEEE_802_1X_COMMON_NAME_CHECK_TYPE check_mode {
            get {
                return this.__check_modeField;
            }
            set {
                this.__check_modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool check_modeSpecified {
            get {
                return this.__check_modeFieldSpecified;
            }
            set {
                this.__check_modeFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE expiration_verification {
            get {
                return this.__expiration_verificationField;
            }
            set {
                this.__expiration_verificationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool expiration_verificationSpecified {
            get {
                return this.__expiration_verificationFieldSpecified;
            }
            set {
                this.__expiration_verificationFieldSpecified = value;
            }
        }
        
        public IEEE_802_1X_INNER_PROTOCOL_TYPE inner_protocol {
            get {
                return this.__inner_protocolField;
            }
            set {
                this.__inner_protocolField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool inner_protocolSpecified {
            get {
                return this.__inner_protocolFieldSpecified;
            }
            set {
                this.__inner_protocolFieldSpecified = value;
            }
        }
    }
}
