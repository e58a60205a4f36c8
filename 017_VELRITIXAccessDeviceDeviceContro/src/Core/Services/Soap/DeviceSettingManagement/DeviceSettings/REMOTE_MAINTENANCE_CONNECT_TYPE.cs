namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings
{
    /// <summary>
    /// How the remote maintenance server is connected: it may manage the device or only monitor it.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public enum REMOTE_MAINTENANCE_CONNECT_TYPE
    {
        /// <remarks/>
        Manage,
        /// <remarks/>
        Monitor
    }
}
