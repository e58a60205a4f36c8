namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public enum MAIL_SENDING_INTERVAL_TYPE
    {
        /// <remarks/>
        DAY,

        /// <remarks/>
        MONTH,

        /// <remarks/>
        NONE,

        /// <remarks/>
        TIME,

        /// <remarks/>
        WEEK,
    }
}
