namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.AddressBookIndividual {
    using Soap.DeviceSettingManagement.AddressBookIndividual;


    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/address_book")]
    public enum SCAN_RESOLUTION_TYPE {
        
        /// <remarks/>
        RESOLUTION_200X100,
        
        /// <remarks/>
        RESOLUTION_200X200,
        
        /// <remarks/>
        RESOLUTION_200X400,
        
        /// <remarks/>
        RESOLUTION_300X300,
        
        /// <remarks/>
        RESOLUTION_400X400,
        
        /// <remarks/>
        RESOLUTION_600X600,
        BEST,
        R200x200,
        R200x400,
        R400x400,
        R600x600,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/address_book")]
    public enum SENDING_MODE_TYPE {
        
        /// <remarks/>
        IFAX,
        
        /// <remarks/>
        DIRECT_SMTP,
        Auto,
        Send,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/address_book")]
    public enum SENDING_SIZE_TYPE {
        
        /// <remarks/>
        A4_LETTER,
        
        /// <remarks/>
        B4,
        
        /// <remarks/>
        A3_LEDGER,
        
        /// <remarks/>
        A4_LETTER_OR_B4,
        
        /// <remarks/>
        A4_LETTER_OR_A3_LEDGER,
        
        /// <remarks/>
        A4_LETTER_OR_B4_OR_A3_LEDGER,
        
        /// <remarks/>
        B4_OR_A3_LEDGER,
        Send11x17,
        Send11x8_point_5,
        Send11x8_point_5R,
        SendA3,
        SendA4,
        SendA5,
        SendB5,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/address_book")]
    public enum SHARED_SETTING_TYPE {
        
        /// <remarks/>
        USAGE_AUTHORITY_SHARE,
        
        /// <remarks/>
        USAGE_AUTHORITY_LIMITED_USERS,
        
        /// <remarks/>
        USAGE_AUTHORITY_NOT_SHARE,
        Admin,
        Public,
        User,
    }
}
