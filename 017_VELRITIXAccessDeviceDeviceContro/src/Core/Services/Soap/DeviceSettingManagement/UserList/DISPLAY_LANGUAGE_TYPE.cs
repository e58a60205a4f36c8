namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.UserList
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/user_list")]
    public enum DISPLAY_LANGUAGE_TYPE
    {
<<<<<<< HEAD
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
=======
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
>>>>>>> r4-dv1
        Welsh,
    }
}
