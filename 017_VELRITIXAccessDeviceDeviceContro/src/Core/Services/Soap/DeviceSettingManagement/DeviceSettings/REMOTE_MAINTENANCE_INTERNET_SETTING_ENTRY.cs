namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings
{
    /// <summary>
    /// Remote operation over the internet: whether it is on and who may use the remote panel.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public partial class REMOTE_MAINTENANCE_INTERNET_SETTING_ENTRY
    {
        public ON_OFF_TYPE mode { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool modeSpecified { get; set; }

        public REMOTE_PANEL_USE_AUTHORITY_TYPE remote_panel_use_authority { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool remote_panel_use_authoritySpecified { get; set; }
    }
}
