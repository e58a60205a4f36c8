namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.AccountingManagement
{
    /// <summary>
    /// Job accounting configuration of the device: whether accounting is on, how print counters are kept, what happens over the limit, and the counted media.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/account_management")]
    public partial class ACCOUNT_MANAGEMENT_ENTRY
    {
        public ON_OFF_TYPE account_mode { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool account_modeSpecified { get; set; }

        public PRINT_COUNTER_MODE_TYPE print_counter_mode { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool print_counter_modeSpecified { get; set; }

        public LIMIT_SHEET_OVER_CANCEL_TYPE limit_sheet_over_cancel { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool limit_sheet_over_cancelSpecified { get; set; }

        public ON_OFF_TYPE unknown_code_print_permission { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool unknown_code_print_permissionSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("media_counter_setting")]
        public ACCOUNT_MEDIA_COUNTER_SETTING_ENTRY[] media_counter_setting { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("limit_sheet_default_setting")]
        public LIMIT_SHEET_DEFAULT_SETTING_ENTRY[] limit_sheet_default_setting { get; set; }
    }
}
