namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings
{
    /// <summary>
    /// Remote maintenance part of the system setting: whether it is on, how it connects, and how the server certificate is checked.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    // Read in the namespace the device setting service answers in (DeviceSettingService.@namespace), as SYSTEM_SETTING_ENTRY.
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public partial class REMOTE_MAINTENANCE_SETTING_ENTRY
    {
        public ON_OFF_TYPE remote_maintenance_mode { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool remote_maintenance_modeSpecified { get; set; }

        public REMOTE_MAINTENANCE_CONNECT_TYPE connect_mode { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool connect_modeSpecified { get; set; }

        public ON_OFF_TYPE connect_mode_switch_setting { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool connect_mode_switch_settingSpecified { get; set; }

        public int connect_mode_switch_time { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool connect_mode_switch_timeSpecified { get; set; }

        public ON_OFF_TYPE http_certificate_validation_mode { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool http_certificate_validation_modeSpecified { get; set; }

        public SERVER_CERTIFICATE_VALIDATION_SETTING_ENTRY certificate_validation_setting { get; set; }
    }
}
