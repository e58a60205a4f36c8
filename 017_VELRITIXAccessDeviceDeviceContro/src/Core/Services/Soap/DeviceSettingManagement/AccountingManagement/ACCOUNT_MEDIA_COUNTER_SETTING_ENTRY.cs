namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.AccountingManagement
{
    /// <summary>
    /// One counted medium: which media counter, and the paper size and type it counts.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/account_management")]
    public partial class ACCOUNT_MEDIA_COUNTER_SETTING_ENTRY
    {
        public COUNTER_KIND_TYPE kind { get; set; }

        public ACCOUNT_PAPER_SIZE_TYPE paper_size { get; set; }

        public ACCOUNT_MEDIA_TYPE paper_type { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool paper_typeSpecified { get; set; }
    }
}
