namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public partial class SECURE_PROTOCOLS_SERVER_CAPABILITY_ENTRY
    {
        
        private SECURE_PROTOCOLS_SERVER_ENCRYPTION_CAPABILITY_ENTRY effective_encryption_modeField;
        
        private SECURITY_POLICY_TYPE_CAPABILITY_ENTRY http_securityField;
        
        private SECURITY_POLICY_TYPE_CAPABILITY_ENTRY ipp_securityField;
        
        private SECURE_PROTOCOLS_TLS_VERSION_TYPE_CAPABILITY_ENTRY tls_versionField;
        
        private SECURE_PROTOCOLS_HASH_TYPE_CAPABILITY_ENTRY hash_modeField;
        
        private SECURITY_POLICY_TYPE_CAPABILITY_ENTRY enhanced_wsd_securityField;
        
        private SECURITY_POLICY_TYPE_CAPABILITY_ENTRY escl_securityField;
        
        private SECURITY_POLICY_TYPE_CAPABILITY_ENTRY rest_securityField;

        /// <remarks/>
        public SECURE_PROTOCOLS_SERVER_ENCRYPTION_CAPABILITY_ENTRY effective_encryption_mode
        {
            get
            {
                return this.effective_encryption_modeField;
            }
            set
            {
                this.effective_encryption_modeField = value;
            }
        }
        
        /// <remarks/>
        public SECURITY_POLICY_TYPE_CAPABILITY_ENTRY http_security
        {
            get
            {
                return this.http_securityField;
            }
            set
            {
                this.http_securityField = value;
            }
        }
        
        /// <remarks/>
        public SECURITY_POLICY_TYPE_CAPABILITY_ENTRY ipp_security
        {
            get
            {
                return this.ipp_securityField;
            }
            set
            {
                this.ipp_securityField = value;
            }
        }
        
        /// <remarks/>
        public SECURE_PROTOCOLS_TLS_VERSION_TYPE_CAPABILITY_ENTRY tls_version
        {
            get
            {
                return this.tls_versionField;
            }
            set
            {
                this.tls_versionField = value;
            }
        }
        
        /// <remarks/>
        public SECURE_PROTOCOLS_HASH_TYPE_CAPABILITY_ENTRY hash_mode
        {
            get
            {
                return this.hash_modeField;
            }
            set
            {
                this.hash_modeField = value;
            }
        }
        
        /// <remarks/>
        public SECURITY_POLICY_TYPE_CAPABILITY_ENTRY enhanced_wsd_security
        {
            get
            {
                return this.enhanced_wsd_securityField;
            }
            set
            {
                this.enhanced_wsd_securityField = value;
            }
        }
        
        /// <remarks/>
        public SECURITY_POLICY_TYPE_CAPABILITY_ENTRY escl_security
        {
            get
            {
                return this.escl_securityField;
            }
            set
            {
                this.escl_securityField = value;
            }
        }
        
        /// <remarks/>
        public SECURITY_POLICY_TYPE_CAPABILITY_ENTRY rest_security
        {
            get
            {
                return this.rest_securityField;
            }
            set
            {
                this.rest_securityField = value;
            }
        }
    }
}
