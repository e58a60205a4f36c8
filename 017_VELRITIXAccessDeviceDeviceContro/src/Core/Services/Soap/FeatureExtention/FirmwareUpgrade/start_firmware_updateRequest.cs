namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.FeatureExtention.FirmwareUpgrade
{
    /// <summary>
    /// Request to start a firmware update from the files on the given host, port and path.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.cydalio.com/ws/km-wsdl/extension/firmware_upgrade")]
    public partial class start_firmware_updateRequest
    {
        public HOST_INFORMATION_ENTRY host_information { get; set; }

        public int port_number { get; set; }

        public string path { get; set; }

        public string master_file_name { get; set; }
    }
}
