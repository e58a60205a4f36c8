namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public partial class IPSEC_CAPABILITY_ENTRY
    {
        
        private ON_OFF_TYPE_CAPABILITY_ENTRY protocol_modeField;
        
        private IPSEC_RESTRICTION_TYPE_CAPABILITY_ENTRY restrictionField;
        
        private ON_OFF_TYPE_CAPABILITY_ENTRY expiration_verificationField;
        
        private FIPS140_2_MODE_TYPE_CAPABILITY_ENTRY fips140_2_modeField;
        
        private FIPS140_3_MODE_TYPE_CAPABILITY_ENTRY fips140_3_modeField;
        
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
        public IPSEC_RESTRICTION_TYPE_CAPABILITY_ENTRY restriction
        {
            get
            {
                return this.restrictionField;
            }
            set
            {
                this.restrictionField = value;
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
        public FIPS140_2_MODE_TYPE_CAPABILITY_ENTRY fips140_2_mode
        {
            get
            {
                return this.fips140_2_modeField;
            }
            set
            {
                this.fips140_2_modeField = value;
            }
        }

        /// <remarks/>
        public FIPS140_3_MODE_TYPE_CAPABILITY_ENTRY fips140_3_mode
        {
            get
            {
                return this.fips140_3_modeField;
            }
            set
            {
                this.fips140_3_modeField = value;
            }
        }
    }
}
