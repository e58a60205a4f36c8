namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.LogManagement.LogInformation
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/log/log_information")]
    public enum ADDRESS_KIND_TYPE
    {
<<<<<<< HEAD
        EMAIL,
        FAX,
        FILE_SERVER1,
        FILE_SERVER2,
        FOLDER_CAPTURE,
        INTERNET_FAX,
        Mail,
=======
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
>>>>>>> r4-dv1
        UNKNOWN,
    }
}
