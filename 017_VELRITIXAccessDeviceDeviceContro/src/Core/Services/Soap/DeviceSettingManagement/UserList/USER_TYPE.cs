namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.UserList
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/user_list")]
    public enum USER_TYPE
    {
        /// <remarks/>
        // user_type is optional and its readers compare it without user_typeSpecified: a user the
        // device sends without a type reads as 0, which is no type (it read as administrator, and
        // the user list left every such user out).
        administrator = 1,

        /// <remarks/>
        client_setting,

        /// <remarks/>
        plugin,
    }
}
