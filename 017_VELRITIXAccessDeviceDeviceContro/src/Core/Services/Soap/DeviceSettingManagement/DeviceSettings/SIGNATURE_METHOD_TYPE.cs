namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public enum SIGNATURE_METHOD_TYPE
    {
        /// <remarks/>
        IMAGE1,

        /// <remarks/>
        IMAGE2,

        /// <remarks/>
        IMAGE3,

        /// <remarks/>
        NAME,
    }
}
