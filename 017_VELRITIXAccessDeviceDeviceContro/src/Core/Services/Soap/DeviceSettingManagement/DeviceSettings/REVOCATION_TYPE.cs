namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public enum REVOCATION_TYPE
    {
        OCSP,
        CRL,
        OCSR_CRL,

        /// <remarks/>
        AVAILABLE_ONLY_CRL,

        /// <remarks/>
        AVAILABLE_ONLY_CRL_EXCEPT_ERROR,

        /// <remarks/>
        OCSP_CRL,
    }
}
