namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings
{
    /// <summary>
    /// One search item of an external address book: its name, the LDAP attribute searched and the attribute returned.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public partial class EXTERNAL_ADDRESS_BOOK_SEARCH_ENTRY
    {
        public string item_name { get; set; }

        public string ldap_parameter { get; set; }

        public string search_result { get; set; }
    }
}
