namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceControl
{
    /// <summary>
    /// One cloud access account (cloud agent) registered on the device.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/information/device_control")]
    public partial class CLOUD_ACCESS_ACCOUNT_ENTRY
    {
        public int cloud_agent_id { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool cloud_agent_idSpecified { get; set; }

        public string cloud_agent_name { get; set; }

        public string cloud_agent_furigana { get; set; }

        public string cloud_agent_host_name { get; set; }

        public int cloud_agent_port_number { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool cloud_agent_port_numberSpecified { get; set; }
    }
}
