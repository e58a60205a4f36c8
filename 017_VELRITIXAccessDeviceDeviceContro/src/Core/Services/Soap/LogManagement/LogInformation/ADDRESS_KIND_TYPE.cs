namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.LogManagement.LogInformation
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/log/log_information")]
    public enum ADDRESS_KIND_TYPE
    {
        /// <remarks/>
        EMAIL,

        /// <remarks/>
        FAX,

        /// <remarks/>
        FILE_SERVER1,

        /// <remarks/>
        FILE_SERVER2,

        /// <remarks/>
        FOLDER_CAPTURE,

        /// <remarks/>
        INTERNET_FAX,

        /// <remarks/>
        Mail,

        /// <remarks/>
        UNKNOWN,
    }
}
