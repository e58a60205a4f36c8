namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.UserList
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/user_list")]
    public enum DEFAULT_ADDRESS_BOOK_TYPE
    {
        /// <remarks/>
        Departmental_address_book,

        /// <remarks/>
        External_address_book,

        /// <remarks/>
        Machine_address_book,
    }
}
