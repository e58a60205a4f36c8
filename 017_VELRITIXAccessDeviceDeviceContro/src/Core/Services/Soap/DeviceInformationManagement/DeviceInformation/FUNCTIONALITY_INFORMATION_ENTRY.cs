namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceInformation
{
    /// <summary>
    /// What the device can do, as get_device_functionality_information answers it; only the
    /// option kits, which the callers read.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_information")]
    public partial class FUNCTIONALITY_INFORMATION_ENTRY
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("option_kit_information")]
        public OPTION_KIT_INFORMATION_ENTRY[] option_kit_information { get; set; }
    }
}
