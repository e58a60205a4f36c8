namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public enum SYSTEM_SETTING_ENTRY_TYPE
    {
        /// <remarks/>
        REMOTE_MAINTENANCE,

        /// <remarks/>
        USER_SETTING,

        /// <remarks/>
        ai_diagnostic_service_setting,

        /// <remarks/>
        remote_maintenance_internet_setting,

        /// <remarks/>
        remote_maintenance_setting,
    }
}
