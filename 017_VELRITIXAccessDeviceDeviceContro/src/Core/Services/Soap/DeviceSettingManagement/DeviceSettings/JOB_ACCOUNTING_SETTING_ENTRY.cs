namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings
{
    /// <summary>
    /// Job accounting part of the system setting.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public partial class JOB_ACCOUNTING_SETTING_ENTRY
    {
        public JOB_ACCOUNTING_MODE_TYPE mode { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool modeSpecified { get; set; }
    }
}
