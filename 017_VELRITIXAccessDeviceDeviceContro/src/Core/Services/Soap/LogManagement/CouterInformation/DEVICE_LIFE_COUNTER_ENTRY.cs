namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.LogManagement.CouterInformation
{
    /// <summary>
    /// Life counter of the device.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/log/counter_information")]
    public partial class DEVICE_LIFE_COUNTER_ENTRY
    {
        public uint counter { get; set; }
    }
}
