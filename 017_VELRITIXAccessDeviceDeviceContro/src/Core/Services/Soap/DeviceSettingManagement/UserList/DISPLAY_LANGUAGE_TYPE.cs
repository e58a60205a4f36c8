namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.UserList
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/user_list")]
    public enum DISPLAY_LANGUAGE_TYPE
    {
        /// <remarks/>
        Arabic,

        /// <remarks/>
        Bulgarian,

        /// <remarks/>
        Catalonia_Catalan_,

        /// <remarks/>
        Croatian,

        /// <remarks/>
        Czech,

        /// <remarks/>
        Danish,

        /// <remarks/>
        Dutch,

        /// <remarks/>
        English,

        /// <remarks/>
        Esthonian,

        /// <remarks/>
        Finnish,

        /// <remarks/>
        French,

        /// <remarks/>
        German,

        /// <remarks/>
        Greek,

        /// <remarks/>
        Hebrew,

        /// <remarks/>
        Hindi,

        /// <remarks/>
        Hungarian,

        /// <remarks/>
        Italian,

        /// <remarks/>
        Japanese,

        /// <remarks/>
        Korean,

        /// <remarks/>
        Latvian,

        /// <remarks/>
        Lithuanian,

        /// <remarks/>
        Norwegian,

        /// <remarks/>
        Polish,

        /// <remarks/>
        Portuguese_Brazil_,

        /// <remarks/>
        Portuguese_Portugal_,

        /// <remarks/>
        Romanian,

        /// <remarks/>
        Russian,

        /// <remarks/>
        Simplified_Chinese,

        /// <remarks/>
        Slovak,

        /// <remarks/>
        Slovenian,

        /// <remarks/>
        Spanish,

        /// <remarks/>
        Swedish,

        /// <remarks/>
        Thai,

        /// <remarks/>
        Traditional_Chinese,

        /// <remarks/>
        Turkish,

        /// <remarks/>
        Vietnamese,

        /// <remarks/>
        Welsh,
    }
}
