namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.CertificationManagement
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.cydalio.com/ws/km-wsdl/setting/certificate_management")]
    public class get_default_certificate_parameterResponse
    {
        
        private RESULT_CODE_TYPE resultField;
        
        private DEFAULT_CERTIFICATE_PARAMETER dataField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public RESULT_CODE_TYPE result
        {
            get => this.resultField;
            set => this.resultField = value;
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public DEFAULT_CERTIFICATE_PARAMETER data
        {
            get => this.dataField;
            set => this.dataField = value;
        }
    }
}
