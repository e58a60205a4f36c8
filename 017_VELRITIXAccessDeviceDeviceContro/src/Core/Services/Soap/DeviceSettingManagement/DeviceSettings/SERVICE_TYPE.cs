namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public enum SERVICE_TYPE
    {
        /// <remarks/>
        GOOGLE_CLOUD_PRINT,

        /// <remarks/>
        RM,

        /// <remarks/>
        SCAN_TO_URCS,
    }
}
