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
    public class SECURE_PROTOCOLS_CLIENT_ENTRY {
        
        private SECURE_PROTOCOLS_CLIENT_ENCRYPTION_ENTRY effective_encryptionField;
        
        private ON_OFF_TYPE expiration_verificationField;
        
        private bool expiration_verificationFieldSpecified;
        
        private SECURE_PROTOCOLS_TLS_VERSION_TYPE[] tls_versionField;
        
        private SECURE_PROTOCOLS_HASH_TYPE[] hash_modeField;
        
        public SECURE_PROTOCOLS_CLIENT_ENCRYPTION_ENTRY effective_encryption_mode {
            get {
                return this.effective_encryptionField;
            }
            set {
                this.effective_encryptionField = value;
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
        
        [XmlIgnoreAttribute()]
        public bool expiration_verificationSpecified {
            get {
                return this.expiration_verificationFieldSpecified;
            }
            set {
                this.expiration_verificationFieldSpecified = value;
            }
        }
        
        [XmlElementAttribute("tls_version")]
        public SECURE_PROTOCOLS_TLS_VERSION_TYPE[] tls_version {
            get {
                return this.tls_versionField;
            }
            set {
                this.tls_versionField = value;
            }
        }
        
        [XmlElementAttribute("hash_mode")]
        public SECURE_PROTOCOLS_HASH_TYPE[] hash_mode {
            get {
                return this.hash_modeField;
            }
            set {
                this.hash_modeField = value;
            }
        }
    }
}
