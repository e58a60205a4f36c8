namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public enum SECURE_PROTOCOLS_TLS_VERSION_TYPE
    {
        /// <remarks/>
        SSL3_0_TLS1_0,

        /// <remarks/>
        TLS1_1,

        /// <remarks/>
        TLS1_2,

        /// <remarks/>
        TLS1_3,
    }
}
