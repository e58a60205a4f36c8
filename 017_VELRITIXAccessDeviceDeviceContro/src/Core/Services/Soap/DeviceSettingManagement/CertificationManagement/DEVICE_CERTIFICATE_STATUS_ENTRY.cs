namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.CertificationManagement
{
    /// <summary>
    /// The state of one device certificate area: its status, category, SCEP enrollment state and
    /// the protocols the certificate is assigned to.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/certificate_management")]
    public partial class DEVICE_CERTIFICATE_STATUS_ENTRY
    {
        public DEVICE_CERTIFICATE_INSTALLATION_AREA_TYPE installation_area { get; set; }

        public CERTIFICATE_STATUS_TYPE status { get; set; }

        public DEVICE_CERTIFICATE_CATEGORY_TYPE category { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool categorySpecified { get; set; }

        public SCEP_ENROLLMENT_STATUS_TYPE scep_enrollment_status { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("assignment_protocol")]
        public ASSIGNMENT_PROTOCOL_TYPE[] assignment_protocol { get; set; }
    }
}
