namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.CertificationManagement
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/certificate_management")]
    public class DEFAULT_CERTIFICATE_PARAMETER
    {
        
        private string country_codeField;
        
        private string common_nameField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string country_code
        {
            get => this.country_codeField;
            set => this.country_codeField = value;
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string common_name
        {
            get => this.common_nameField;
            set => this.common_nameField = value;
        }
    }
}
