namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.LogManagement.LogInformation
{
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.devicevendor.example/ws/dv-wsdl/log/log_information")]
    public enum TONER_TYPE {
        
        TONER_CONTAINER_CYAN,
        
        TONER_CONTAINER_MAGENTA,
        
        TONER_CONTAINER_YELLOW,
        
        TONER_CONTAINER_BLACK,
        
        TONER_CONTAINER_CYAN_2,
        
        TONER_CONTAINER_MAGENTA_2,
        
        TONER_CONTAINER_YELLOW_2,
        
        TONER_CONTAINER_BLACK_2,
    }
}
