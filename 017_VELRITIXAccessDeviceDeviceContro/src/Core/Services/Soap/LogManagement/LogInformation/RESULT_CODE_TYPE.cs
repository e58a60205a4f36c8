namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.LogManagement.LogInformation
{
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.devicevendor.example/ws/dv-wsdl/log/log_information")]
    public enum RESULT_CODE_TYPE {
        
        SUCCESS,
        
        INTERNAL_ERROR,
        
        BUSY_ERROR,
        
        INVALID_VALUE_ERROR,
        
        PREPARING_NOW,
        
        ALL_GET_COMPLETE,
        
        NOT_EXIST_ERROR,
        
        NOT_SUPPORTED_ERROR,
        
        DEEP_SLEEP_NOW_ERROR,
        AuthenticationError,
        Disappear,
        final_part,
        not_supported,
        Success,
        successful,
        Unsupport,
        wait,
    }
}
