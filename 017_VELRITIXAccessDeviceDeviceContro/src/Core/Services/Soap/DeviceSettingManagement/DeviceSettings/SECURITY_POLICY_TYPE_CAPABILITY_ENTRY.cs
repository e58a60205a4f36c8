namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public partial class SECURITY_POLICY_TYPE_CAPABILITY_ENTRY
    {
        
        private SECURITY_POLICY_TYPE[] security_policyField;
        
        private READ_WRITE_TYPE read_writeField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("security_policy")]
        public SECURITY_POLICY_TYPE[] security_policy
        {
            get
            {
                return this.security_policyField;
            }
            set
            {
                this.security_policyField = value;
            }
        }
        
        /// <remarks/>
        public READ_WRITE_TYPE read_write
        {
            get
            {
                return this.read_writeField;
            }
            set
            {
                this.read_writeField = value;
            }
        }
    }
}
