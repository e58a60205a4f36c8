namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public enum PROXY_MODE_TYPE
    {
        /// <remarks/>
        OFF,

        /// <remarks/>
        ON,

        /// <remarks/>
        off,

        /// <remarks/>
        on_same,

        /// <remarks/>
        on_separate,

        /// <remarks/>
        Off,

        /// <remarks/>
        OnSame,

        /// <remarks/>
        OnDifferent,
    }
}
