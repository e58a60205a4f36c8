namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public partial class SECURE_PROTOCOLS_CAPABILITY_ENTRY
    {
        
        private ON_OFF_TYPE_CAPABILITY_ENTRY ssl_modeField;
        
        private SECURE_PROTOCOLS_SERVER_CAPABILITY_ENTRY server_settingField;
        
        private SECURE_PROTOCOLS_CLIENT_CAPABILITY_ENTRY client_settingField;

        /// <remarks/>
        public ON_OFF_TYPE_CAPABILITY_ENTRY ssl_mode
        {
            get
            {
                return this.ssl_modeField;
            }
            set
            {
                this.ssl_modeField = value;
            }
        }
        
        /// <remarks/>
        public SECURE_PROTOCOLS_SERVER_CAPABILITY_ENTRY server_setting
        {
            get
            {
                return this.server_settingField;
            }
            set
            {
                this.server_settingField = value;
            }
        }
        
        /// <remarks/>
        public SECURE_PROTOCOLS_CLIENT_CAPABILITY_ENTRY client_setting
        {
            get
            {
                return this.client_settingField;
            }
            set
            {
                this.client_settingField = value;
            }
        }
    }
}
