namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings
{
    /// <summary>
    /// PDF encryption levels the device offers.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public partial class ENCRYPTION_PDF_LEVEL_TYPE_CAPABILITY_ENTRY
    {
        [System.Xml.Serialization.XmlElementAttribute("encryption_pdf_level")]
        public ENCRYPTION_PDF_LEVEL_TYPE[] encryption_pdf_level { get; set; }

        public READ_WRITE_TYPE read_write { get; set; }
    }
}
