namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.CertificationManagement
{
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/certificate_management")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/certificate_management", IsNullable = false)]
    [System.Serializable()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class create_csrRequest
    {

        private DEVICE_CERTIFICATE_INSTALLATION_AREA_TYPE installation_areaField;

        private CREATE_CSR_ENTRY informationField;

        public DEVICE_CERTIFICATE_INSTALLATION_AREA_TYPE installation_area
        {
            get => this.installation_areaField;
            set => this.installation_areaField = value;
        }

        public CREATE_CSR_ENTRY information
        {
            get => this.informationField;
            set => this.informationField = value;
        }
    }
}
