namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.FeatureExtention.FirmwareUpgrade
{
    /// <summary>
    /// Host that serves the firmware files: its name or its IPv4 or IPv6 address.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/extension/firmware_upgrade")]
    public partial class HOST_INFORMATION_ENTRY
    {
        public string host_name { get; set; }

        public IPV4_ADDRESS_TYPE ipv4_address { get; set; }

        public IPV6_ADDRESS_TYPE ipv6_address { get; set; }
    }
}
