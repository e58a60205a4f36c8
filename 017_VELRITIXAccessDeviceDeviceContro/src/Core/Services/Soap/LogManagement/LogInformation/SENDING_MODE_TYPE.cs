namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.LogManagement.LogInformation
{
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.devicevendor.example/ws/dv-wsdl/log/log_information")]
    public enum SENDING_MODE_TYPE {
        
        IFAX,
        
        DIRECT_SMTP,
    }
}
