namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.CertificationManagement
{
    /// <summary>
    /// The state of one root certificate area: its status and the expiry of the certificate in it.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/certificate_management")]
    public partial class ROOT_CERTIFICATE_STATUS_ENTRY
    {
        public ROOT_CERTIFICATE_INSTALLATION_AREA_TYPE installation_area { get; set; }

        public CERTIFICATE_STATUS_TYPE status { get; set; }

        public System.DateTime? expiration { get; set; }
    }
}
