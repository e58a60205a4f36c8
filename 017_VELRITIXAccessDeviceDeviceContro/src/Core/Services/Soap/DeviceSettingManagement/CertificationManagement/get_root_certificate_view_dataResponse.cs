namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.CertificationManagement
{
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/certificate_management")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class get_root_certificate_view_dataResponse
    {

        private RESULT_CODE_TYPE resultField;

        private BINARY_DATA_TYPE dataField;

        public RESULT_CODE_TYPE result
        {
            get => this.resultField;
            set => this.resultField = value;
        }

        public BINARY_DATA_TYPE data
        {
            get => this.dataField;
            set => this.dataField = value;
        }
    }
}
