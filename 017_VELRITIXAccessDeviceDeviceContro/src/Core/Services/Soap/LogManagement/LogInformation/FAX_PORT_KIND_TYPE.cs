namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.LogManagement.LogInformation
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/log/log_information")]
    public enum FAX_PORT_KIND_TYPE
    {
        /// <remarks/>
        PORT_1,

        /// <remarks/>
        PORT_2,
    }
}
