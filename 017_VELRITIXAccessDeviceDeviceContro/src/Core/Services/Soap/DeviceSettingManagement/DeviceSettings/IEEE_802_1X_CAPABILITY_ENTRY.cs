namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public partial class IEEE_802_1X_CAPABILITY_ENTRY
    {
        
        private ON_OFF_TYPE_CAPABILITY_ENTRY protocol_modeField;
        
        private IEEE_802_1X_AUTHENTICATION_TYPE_CAPABILITY_ENTRY authentication_modeField;
        
        private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY user_nameField;
        
        private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY passwordField;
        
        private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY common_nameField;
        
        private IEEE_802_1X_COMMON_NAME_CHECK_TYPE_CAPABILITY_ENTRY check_modeField;
        
        private ON_OFF_TYPE_CAPABILITY_ENTRY expiration_verificationField;
        
        private IEEE_802_1X_INNER_PROTOCOL_TYPE_CAPABILITY_ENTRY inner_protocolField;
        
        /// <remarks/>
        public ON_OFF_TYPE_CAPABILITY_ENTRY protocol_mode
        {
            get
            {
                return this.protocol_modeField;
            }
            set
            {
                this.protocol_modeField = value;
            }
        }
        
        /// <remarks/>
        public IEEE_802_1X_AUTHENTICATION_TYPE_CAPABILITY_ENTRY authentication_mode
        {
            get
            {
                return this.authentication_modeField;
            }
            set
            {
                this.authentication_modeField = value;
            }
        }
        
        /// <remarks/>
        public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY user_name
        {
            get
            {
                return this.user_nameField;
            }
            set
            {
                this.user_nameField = value;
            }
        }
        
        /// <remarks/>
        public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY password
        {
            get
            {
                return this.passwordField;
            }
            set
            {
                this.passwordField = value;
            }
        }
        
        /// <remarks/>
        public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY common_name
        {
            get
            {
                return this.common_nameField;
            }
            set
            {
                this.common_nameField = value;
            }
        }
        
        /// <remarks/>
        public IEEE_802_1X_COMMON_NAME_CHECK_TYPE_CAPABILITY_ENTRY check_mode
        {
            get
            {
                return this.check_modeField;
            }
            set
            {
                this.check_modeField = value;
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
        public IEEE_802_1X_INNER_PROTOCOL_TYPE_CAPABILITY_ENTRY inner_protocol
        {
            get
            {
                return this.inner_protocolField;
            }
            set
            {
                this.inner_protocolField = value;
            }
        }
    }
}
