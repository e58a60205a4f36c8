namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.UserList
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/user_list")]
    public enum USER_TYPE
    {
<<<<<<< HEAD
        administrator,
        client_setting,
=======
        /// <remarks/>
        administrator,

        /// <remarks/>
        client_setting,

        /// <remarks/>
>>>>>>> r4-dv1
        plugin,
    }
}
