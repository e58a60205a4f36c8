namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.LogManagement.LogInformation
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/log/log_information")]
    public enum ADDRESS_KIND_TYPE
    {
        EMAIL,
        FAX,
        FILE_SERVER1,
        FILE_SERVER2,
        FOLDER_CAPTURE,
        INTERNET_FAX,
        Mail,
        UNKNOWN,
    }
}
