namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceInformation
{
    /// <summary>
    /// One option kit of the device: its kind and whether it is usable.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_information")]
    public partial class OPTION_KIT_INFORMATION_ENTRY
    {
        public OPTION_KIT_TYPE type { get; set; }

        public OPTION_KIT_STATUS_TYPE status { get; set; }
    }
}
