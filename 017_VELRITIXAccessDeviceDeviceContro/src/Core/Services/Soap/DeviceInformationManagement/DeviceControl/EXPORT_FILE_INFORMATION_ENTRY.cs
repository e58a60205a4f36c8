namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceControl
{
    /// <summary>
    /// One file sent to or received from the device: its name and its content.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_control")]
    public partial class EXPORT_FILE_INFORMATION_ENTRY
    {
        public string file_name { get; set; }

        public BINARY_DATA_TYPE data { get; set; }
    }
}
