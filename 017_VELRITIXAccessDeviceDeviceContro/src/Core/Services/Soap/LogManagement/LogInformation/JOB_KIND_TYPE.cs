namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.LogManagement.LogInformation
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/log/log_information")]
    public enum JOB_KIND_TYPE
    {
        CAPTURE,
        CLOUD_MFP,
        CLOUD_PRINT,
        COPY_BOX_DOCUMENT,
        COPY,
        EMAIL,
        EXTRA_MEDIA,
        FAX_SERVER,
        FAX,
        FILE_BOX,
        FILE_SERVER1,
        FILE_SERVER2,
        INTERNET_FAX_LEADTOOLS,
        INTERNET_FAX,
        JOIN_BOX_DOCUMENT,
        MULTI_SEND,
        OTHER_FUNCTION,
        PRINTER,
        REPORT,
        SCANNER,
    }
}
