namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings
{
    /// <summary>
    /// Change permissions the device offers for encrypted PDF.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public partial class ENCRYPT_PDF_CHANGES_ALLOWED_TYPE_CAPABILITY_ENTRY
    {
        [System.Xml.Serialization.XmlElementAttribute("encrypt_pdf_changes_allowed")]
        public ENCRYPT_PDF_CHANGES_ALLOWED_TYPE[] encrypt_pdf_changes_allowed { get; set; }

        public READ_WRITE_TYPE read_write { get; set; }
    }
}
