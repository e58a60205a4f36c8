namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public partial class SECURE_PROTOCOLS_CLIENT_CAPABILITY_ENTRY
    {
        
        private SECURE_PROTOCOLS_CLIENT_ENCRYPTION_CAPABILITY_ENTRY effective_encryption_modeField;
        
        private ON_OFF_TYPE_CAPABILITY_ENTRY expiration_verificationField;
        
        private SECURE_PROTOCOLS_TLS_VERSION_TYPE_CAPABILITY_ENTRY tls_versionField;
        
        private SECURE_PROTOCOLS_HASH_TYPE_CAPABILITY_ENTRY hash_modeField;

        /// <remarks/>
        public SECURE_PROTOCOLS_CLIENT_ENCRYPTION_CAPABILITY_ENTRY effective_encryption_mode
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
        public ON_OFF_TYPE_CAPABILITY_ENTRY expiration_verification
        {
            get
            {
                return this.expiration_verificationField;
            }
            set
            {
                this.expiration_verificationField = value;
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
    }
}
