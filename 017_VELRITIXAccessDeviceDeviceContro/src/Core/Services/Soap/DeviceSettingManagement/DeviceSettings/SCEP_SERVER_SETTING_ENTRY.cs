namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public class SCEP_SERVER_SETTING_ENTRY {
        
        private string server_addressField;
        
        private string passwordField;
        
        private ON_OFF_TYPE server_certificate_verificationField;
        
        private bool server_certificate_verificationFieldSpecified;
        
        private ON_OFF_TYPE device_certificate_verificationField;
        
        private bool device_certificate_verificationFieldSpecified;
        
        private int timeoutField;
        
        private bool timeoutFieldSpecified;
        
        private ON_OFF_TYPE auto_renewal_modeField;
        
        private bool auto_renewal_modeFieldSpecified;
        
        private int auto_renewal_periodField;
        
        private bool auto_renewal_periodFieldSpecified;
        
        private DEVICE_CERTIFICATION_TYPE certificate_verification_levelField;
        
        private bool certificate_verification_levelFieldSpecified;
        
        private SCEP_REVOCATION_CHECK_TYPE revocation_check_modeField;
        
        private bool revocation_check_modeFieldSpecified;
        
        private int revocation_check_periodField;
        
        private bool revocation_check_periodFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string server_address {
            get {
                return this.server_addressField;
            }
            set {
                this.server_addressField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public ON_OFF_TYPE server_certificate_verification {
            get {
                return this.server_certificate_verificationField;
            }
            set {
                this.server_certificate_verificationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool server_certificate_verificationSpecified {
            get {
                return this.server_certificate_verificationFieldSpecified;
            }
            set {
                this.server_certificate_verificationFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public ON_OFF_TYPE device_certificate_verification {
            get {
                return this.device_certificate_verificationField;
            }
            set {
                this.device_certificate_verificationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool device_certificate_verificationSpecified {
            get {
                return this.device_certificate_verificationFieldSpecified;
            }
            set {
                this.device_certificate_verificationFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public int timeout {
            get {
                return this.timeoutField;
            }
            set {
                this.timeoutField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool timeoutSpecified {
            get {
                return this.timeoutFieldSpecified;
            }
            set {
                this.timeoutFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public ON_OFF_TYPE auto_renewal_mode {
            get {
                return this.auto_renewal_modeField;
            }
            set {
                this.auto_renewal_modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool auto_renewal_modeSpecified {
            get {
                return this.auto_renewal_modeFieldSpecified;
            }
            set {
                this.auto_renewal_modeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public int auto_renewal_period {
            get {
                return this.auto_renewal_periodField;
            }
            set {
                this.auto_renewal_periodField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool auto_renewal_periodSpecified {
            get {
                return this.auto_renewal_periodFieldSpecified;
            }
            set {
                this.auto_renewal_periodFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public DEVICE_CERTIFICATION_TYPE certificate_verification_level {
            get {
                return this.certificate_verification_levelField;
            }
            set {
                this.certificate_verification_levelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool certificate_verification_levelSpecified {
            get {
                return this.certificate_verification_levelFieldSpecified;
            }
            set {
                this.certificate_verification_levelFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public SCEP_REVOCATION_CHECK_TYPE revocation_check_mode {
            get {
                return this.revocation_check_modeField;
            }
            set {
                this.revocation_check_modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool revocation_check_modeSpecified {
            get {
                return this.revocation_check_modeFieldSpecified;
            }
            set {
                this.revocation_check_modeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public int revocation_check_period {
            get {
                return this.revocation_check_periodField;
            }
            set {
                this.revocation_check_periodField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool revocation_check_periodSpecified {
            get {
                return this.revocation_check_periodFieldSpecified;
            }
            set {
                this.revocation_check_periodFieldSpecified = value;
            }
        }
    }
}
