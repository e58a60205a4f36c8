namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.UserList
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/user_list")]
    public enum DEFAULT_EXTERNAL_ADDRESS_BOOK_TYPE
    {
        /// <remarks/>
        External_address_book_1,

        /// <remarks/>
        External_address_book_2,

        /// <remarks/>
        External_address_book_3,

        /// <remarks/>
        External_address_book_4,
    }
}
