namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.AddressBook
{
    /// <summary>
    /// Who may use an individual address book (same values as in the individual address book service).
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/address_book")]
    public enum SHARED_SETTING_TYPE
    {
        /// <remarks/>
        USAGE_AUTHORITY_SHARE,
        /// <remarks/>
        USAGE_AUTHORITY_LIMITED_USERS,
        /// <remarks/>
        USAGE_AUTHORITY_NOT_SHARE
    }
}
