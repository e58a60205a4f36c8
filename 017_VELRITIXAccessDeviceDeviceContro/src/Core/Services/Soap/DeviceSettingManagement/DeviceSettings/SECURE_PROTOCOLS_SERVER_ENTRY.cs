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
    public class SECURE_PROTOCOLS_SERVER_ENTRY {
        
        private SECURE_PROTOCOLS_SERVER_ENCRYPTION_ENTRY effective_encryptionField;
        
        private SECURITY_POLICY_TYPE http_securityField;
        
        private bool http_securityFieldSpecified;
        
        private SECURITY_POLICY_TYPE ipp_securityField;
        
        private bool ipp_securityFieldSpecified;
        
        private SECURE_PROTOCOLS_TLS_VERSION_TYPE[] tls_versionField;
        
        private SECURE_PROTOCOLS_HASH_TYPE[] hash_modeField;
        
        private SECURITY_POLICY_TYPE enhanced_wsd_securityField;
        
        private bool enhanced_wsd_securityFieldSpecified;
        
        private SECURITY_POLICY_TYPE escl_securityField;
        
        private bool escl_securityFieldSpecified;
        
        private SECURITY_POLICY_TYPE rest_securityField;
        
        private bool rest_securityFieldSpecified;
        
        private SECURITY_POLICY_TYPE xjmf_securityField;
        
        private bool xjmf_securityFieldSpecified;
        
        public SECURE_PROTOCOLS_SERVER_ENCRYPTION_ENTRY effective_encryption_mode {
            get {
                return this.effective_encryptionField;
            }
            set {
                this.effective_encryptionField = value;
            }
        }
        
        public SECURITY_POLICY_TYPE http_security {
            get {
                return this.http_securityField;
            }
            set {
                this.http_securityField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool http_securitySpecified {
            get {
                return this.http_securityFieldSpecified;
            }
            set {
                this.http_securityFieldSpecified = value;
            }
        }
        
        public SECURITY_POLICY_TYPE ipp_security {
            get {
                return this.ipp_securityField;
            }
            set {
                this.ipp_securityField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool ipp_securitySpecified {
            get {
                return this.ipp_securityFieldSpecified;
            }
            set {
                this.ipp_securityFieldSpecified = value;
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
        
        public SECURITY_POLICY_TYPE enhanced_wsd_security {
            get {
                return this.enhanced_wsd_securityField;
            }
            set {
                this.enhanced_wsd_securityField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool enhanced_wsd_securitySpecified {
            get {
                return this.enhanced_wsd_securityFieldSpecified;
            }
            set {
                this.enhanced_wsd_securityFieldSpecified = value;
            }
        }
        
        public SECURITY_POLICY_TYPE escl_security {
            get {
                return this.escl_securityField;
            }
            set {
                this.escl_securityField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool escl_securitySpecified {
            get {
                return this.escl_securityFieldSpecified;
            }
            set {
                this.escl_securityFieldSpecified = value;
            }
        }
        
        public SECURITY_POLICY_TYPE rest_security {
            get {
                return this.rest_securityField;
            }
            set {
                this.rest_securityField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool rest_securitySpecified {
            get {
                return this.rest_securityFieldSpecified;
            }
            set {
                this.rest_securityFieldSpecified = value;
            }
        }
        
        public SECURITY_POLICY_TYPE xjmf_security {
            get {
                return this.xjmf_securityField;
            }
            set {
                this.xjmf_securityField = value;
            }
        }
        
        [XmlIgnoreAttribute()]
        public bool xjmf_securitySpecified {
            get {
                return this.xjmf_securityFieldSpecified;
            }
            set {
                this.xjmf_securityFieldSpecified = value;
            }
        }
    }
}
