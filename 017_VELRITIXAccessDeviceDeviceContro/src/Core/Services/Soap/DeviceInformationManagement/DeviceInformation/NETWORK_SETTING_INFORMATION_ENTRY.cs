namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceInformation
{
    /// <summary>
    /// The network interfaces of the device; the wireless LAN entry is absent on devices without one.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_information")]
    public partial class NETWORK_SETTING_INFORMATION_ENTRY
    {
        public WIRELESS_LAN_INFORMATION_ENTRY wireless_lan_information { get; set; }
    }
}
