namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings
{
    /// <summary>
    /// Languages the device offers for a setting.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public partial class DISPLAY_LANGUAGE_TYPE_CAPABILITY_ENTRY
    {
        [System.Xml.Serialization.XmlElementAttribute("display_language")]
        public DISPLAY_LANGUAGE_TYPE[] display_language { get; set; }

        public READ_WRITE_TYPE read_write { get; set; }
    }
}
