namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public enum DETECT_CHARACTER_POSITON_TYPE
    {
        /// <remarks/>
        BOTOM_LEFT,

        /// <remarks/>
        BOTTOM_CENTER,

        /// <remarks/>
        BOTTOM_RIGHT,

        /// <remarks/>
        TOP_CENTER,

        /// <remarks/>
        TOP_LEFT,

        /// <remarks/>
        TOP_RIGHT,
    }
}
