namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceControl
{
    /// <summary>
    /// Result for one entry of a request that handled several entries.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_control")]
    public partial class CLOUD_ACCESS_ERROR_INFORMATION_ENTRY
    {
        public int id { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool idSpecified { get; set; }

        public RESULT_CODE_TYPE result { get; set; }
    }
}
