namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.UserList
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/user_list")]
    public enum DISPLAY_LANGUAGE_TYPE
    {
        Arabic,
        Bulgarian,
        Catalonia_Catalan_,
        Croatian,
        Czech,
        Danish,
        Dutch,
        English,
        Esthonian,
        Finnish,
        French,
        German,
        Greek,
        Hebrew,
        Hindi,
        Hungarian,
        Italian,
        Japanese,
        Korean,
        Latvian,
        Lithuanian,
        Norwegian,
        Polish,
        Portuguese_Brazil_,
        Portuguese_Portugal_,
        Romanian,
        Russian,
        Simplified_Chinese,
        Slovak,
        Slovenian,
        Spanish,
        Swedish,
        Thai,
        Traditional_Chinese,
        Turkish,
        Vietnamese,
        Welsh,
    }
}
