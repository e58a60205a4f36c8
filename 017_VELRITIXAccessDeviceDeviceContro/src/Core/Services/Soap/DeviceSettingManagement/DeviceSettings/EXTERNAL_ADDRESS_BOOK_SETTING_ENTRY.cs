namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings
{
    /// <summary>
    /// One external address book setting: its search items and its detail items.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public partial class EXTERNAL_ADDRESS_BOOK_SETTING_ENTRY
    {
        [System.Xml.Serialization.XmlElementAttribute("search_information_setting")]
        public EXTERNAL_ADDRESS_BOOK_SEARCH_ENTRY[] search_information_setting { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("detail_information_setting")]
        public EXTERNAL_ADDRESS_BOOK_DETAIL_ENTRY[] detail_information_setting { get; set; }
    }
}
