namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceControl
{
    /// <summary>
    /// How an option kit is to be activated: the activation code (without dashes) and the mode.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_control")]
    public partial class ACTIVATE_INFORMATION_ENTRY
    {
        /// <remarks/>
        public string activate_code { get; set; }

        /// <remarks/>
        public ACTIVATE_MODE_TYPE activate_mode { get; set; }
    }
}
