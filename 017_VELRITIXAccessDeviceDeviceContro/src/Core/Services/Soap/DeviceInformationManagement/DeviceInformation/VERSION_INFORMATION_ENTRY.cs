using VERSION_INFORMATION_TYPE = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.LogManagement.LogInformation.VERSION_INFORMATION_TYPE;

namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceInformation
{
    /// <summary>
    /// The version of one firmware component of the device.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_information")]
    public partial class VERSION_INFORMATION_ENTRY
    {
        public VERSION_INFORMATION_TYPE type { get; set; }

        public string version { get; set; }
    }
}
