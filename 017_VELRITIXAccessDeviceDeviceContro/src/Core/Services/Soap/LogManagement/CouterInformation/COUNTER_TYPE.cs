namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.LogManagement.CouterInformation
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/log/counter_information")]
    public enum COUNTER_TYPE
    {
    }
}
