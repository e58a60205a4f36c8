namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public enum NETWORK_SETTING_ENTRY_TYPE
    {
        /// <remarks/>
        ESCL_OVER_SSL_SETTING,

        /// <remarks/>
        HTTP_PROXY,

        /// <remarks/>
        SN_CHECK_A_PROXY_SERVER,

        /// <remarks/>
        USER_SETTING,

        /// <remarks/>
        WSD_PRINT,

        /// <remarks/>
        WSD_RESOLVE_HOSTNAME_BY_DNS,

        /// <remarks/>
        dordalix,

        /// <remarks/>
        http_proxy,

        /// <remarks>The SCEP server settings of the device certificate areas (the scep section of the network setting entry).</remarks>
        scep,
    }
}
