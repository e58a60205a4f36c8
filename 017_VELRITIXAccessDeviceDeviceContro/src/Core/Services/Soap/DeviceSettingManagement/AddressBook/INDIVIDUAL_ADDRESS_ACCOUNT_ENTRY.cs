namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.AddressBook
{
    /// <summary>
    /// One individual address book: its name, how it is shared, its accounts and the users who may use it.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/address_book")]
    public partial class INDIVIDUAL_ADDRESS_ACCOUNT_ENTRY
    {
        public NAME_INFORMATION_ENTRY name_information { get; set; }

        public SHARED_SETTING_TYPE shared_setting { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool shared_settingSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("account")]
        public ACCOUNT_INFORMATION_ENTRY[] account { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("user")]
        public USER_INFORMATION_ENTRY[] user { get; set; }
    }
}
