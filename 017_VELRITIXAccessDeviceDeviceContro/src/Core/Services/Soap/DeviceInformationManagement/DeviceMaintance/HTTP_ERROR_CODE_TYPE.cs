namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceMaintance
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/information/maintenance")]
    public enum HTTP_ERROR_CODE_TYPE
    {
        /// <remarks/>
        ADMIN_PRIVILEGES_REQUIRED,

        /// <remarks/>
        INVALID_ACCESS_CODE,

        /// <remarks/>
        INVALID_USERNAME_OR_PASSWORD,

        /// <remarks/>
        USER_LOCKED,
    }
}
