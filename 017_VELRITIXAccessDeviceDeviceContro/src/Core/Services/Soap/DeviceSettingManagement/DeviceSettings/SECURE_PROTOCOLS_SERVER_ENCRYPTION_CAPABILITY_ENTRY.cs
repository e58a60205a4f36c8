namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public partial class SECURE_PROTOCOLS_SERVER_ENCRYPTION_CAPABILITY_ENTRY
    {
        
        private ON_OFF_TYPE_CAPABILITY_ENTRY desField;
        
        private ON_OFF_TYPE_CAPABILITY_ENTRY _3desField;
        
        private ON_OFF_TYPE_CAPABILITY_ENTRY aesField;
        
        private ON_OFF_TYPE_CAPABILITY_ENTRY arcfourField;
        
        private ON_OFF_TYPE_CAPABILITY_ENTRY aes_gcmField;
        
        private ON_OFF_TYPE_CAPABILITY_ENTRY chacha20_poly1305Field;

        /// <remarks/>
        public ON_OFF_TYPE_CAPABILITY_ENTRY des
        {
            get
            {
                return this.desField;
            }
            set
            {
                this.desField = value;
            }
        }
        
        /// <remarks/>
        public ON_OFF_TYPE_CAPABILITY_ENTRY _3des
        {
            get
            {
                return this._3desField;
            }
            set
            {
                this._3desField = value;
            }
        }
        
        /// <remarks/>
        public ON_OFF_TYPE_CAPABILITY_ENTRY aes
        {
            get
            {
                return this.aesField;
            }
            set
            {
                this.aesField = value;
            }
        }
        
        /// <remarks/>
        public ON_OFF_TYPE_CAPABILITY_ENTRY arcfour
        {
            get
            {
                return this.arcfourField;
            }
            set
            {
                this.arcfourField = value;
            }
        }

        /// <remarks/>
        public ON_OFF_TYPE_CAPABILITY_ENTRY aes_gcm
        {
            get
            {
                return this.aes_gcmField;
            }
            set
            {
                this.aes_gcmField = value;
            }
        }
        
        /// <remarks/>
        public ON_OFF_TYPE_CAPABILITY_ENTRY chacha20_poly1305
        {
            get
            {
                return this.chacha20_poly1305Field;
            }
            set
            {
                this.chacha20_poly1305Field = value;
            }
        }
    }
}
