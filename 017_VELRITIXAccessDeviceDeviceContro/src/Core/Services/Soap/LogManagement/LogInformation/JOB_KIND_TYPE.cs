namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.LogManagement.LogInformation
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/log/log_information")]
    public enum JOB_KIND_TYPE
    {
        /// <remarks/>
        CAPTURE,

        /// <remarks/>
        CLOUD_MFP,

        /// <remarks/>
        CLOUD_PRINT,

        /// <remarks/>
        COPY,

        /// <remarks/>
        COPY_BOX_DOCUMENT,

        /// <remarks/>
        EMAIL,

        /// <remarks/>
        EXTRA_MEDIA,

        /// <remarks/>
        FAX,

        /// <remarks/>
        FAX_SERVER,

        /// <remarks/>
        FILE_BOX,

        /// <remarks/>
        FILE_SERVER1,

        /// <remarks/>
        FILE_SERVER2,

        /// <remarks/>
        INTERNET_FAX,

        /// <remarks/>
        INTERNET_FAX_LEADTOOLS,

        /// <remarks/>
        JOIN_BOX_DOCUMENT,

        /// <remarks/>
        MULTI_SEND,

        /// <remarks/>
        OTHER_FUNCTION,

        /// <remarks/>
        PRINTER,

        /// <remarks/>
        REPORT,

        /// <remarks/>
        SCANNER,
    }
}
