namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.CertificationManagement
{
    /// <summary>
    /// A device certificate installation area and the protocols assigned to it.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/certificate_management")]
    public partial class CERTIFICATE_AND_PROTOCOL_COMBINATION_ENTRY
    {
        public DEVICE_CERTIFICATE_INSTALLATION_AREA_TYPE certificate { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("protocol")]
        public ASSIGNMENT_PROTOCOL_TYPE[] protocol { get; set; }
    }
}
