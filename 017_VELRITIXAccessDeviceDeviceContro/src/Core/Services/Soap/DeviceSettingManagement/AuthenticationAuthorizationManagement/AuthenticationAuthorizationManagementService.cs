namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.AuthenticationAuthorizationManagement {
    using Soap.AuthenticationAuthorization;
    using Soap.DeviceSettingManagement.AuthenticationAuthorizationManagement;
    using Soap.DeviceSettingManagement.AuthenticationAuthorizationManagement.GroupAuthorization;
    using Soap.DeviceSettingManagement.AuthenticationAuthorizationManagement.SimpleLogin;


    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/authentication_authorization_setting"
        )]
    public enum ACCESS_LEVEL_TYPE {
        /// <remarks/>
        ADMINISTRATOR,

        /// <remarks/>
        USER,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/authentication_authorization_setting"
        )]
    public enum ACCOUNT_LOCK_USER_TYPE {
        
        /// <remarks/>
        ALL,
        
        /// <remarks/>
        REMOTE_USER,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/authentication_authorization_setting"
        )]
    public enum AUTHENTICATION_AUTHORIZATION_SETTING_ENTRY_TYPE {
        
        /// <remarks/>
        ALL,
        
        /// <remarks/>
        USER_AUTHENTICATION,
        
        /// <remarks/>
        NETWORK_USER_PROPERTY,
        
        /// <remarks/>
        GROUP_AUTHORIZATION,
        
        /// <remarks/>
        SIMPLE_LOGIN,
        
        /// <remarks/>
        EACH_FUNCTION_LOGIN,
        
        /// <remarks/>
        OPERATION_PERMIT,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/authentication_authorization_setting"
        )]
    public enum AUTHENTICATION_MODE_TYPE {
        /// <remarks/>
        OFF,

        /// <remarks/>
        LOCAL_AUTHENTICATION,

        /// <remarks/>
        NETWORK_AUTHENTICATION,

        /// <remarks/>
        EXTENSION_AUTHENTICATION,
        External,
        Local,
        local,
        Network,
        network,
        Off,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/authentication_authorization_setting"
        )]
    public enum AUTH_STATUS_AFTER_PRINTING_TYPE {
        /// <remarks/>
        LOGOUT,

        /// <remarks/>
        KEEP_LOGIN,
        Keep_Login,
        Logout,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/authentication_authorization_setting"
        )]
    public enum CERTIFICATE_SIGNATURE_HASH_TYPE {
        /// <remarks/>
        SHA1,

        /// <remarks/>
        SHA2,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/authentication_authorization_setting"
        )]
    public enum COMBINE_PERMIT_PROHIBIT_TYPE {
        /// <remarks/>
        NO_LIMITATION,

        /// <remarks/>
        ONLY_USE_2_IN_1_AND_4_IN_1,

        /// <remarks/>
        ONLY_USE_4_IN_1,
        Off,
        Permit_2_1_and_4_1_only,
        Permit_4_1_only,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/authentication_authorization_setting"
        )]
    public enum DUPLEX_PERMIT_PROHIBIT_TYPE {
        /// <remarks/>
        NO_LIMITATION,

        /// <remarks/>
        ONLY_USE_DUPLEX,
        No_Limitation,
        Only_Use_Duplex,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/authentication_authorization_setting"
        )]
    public enum ECOPRINT_PERMIT_PROHIBIT_TYPE {
        /// <remarks/>
        NO_LIMITATION,

        /// <remarks/>
        ONLY_USE_ECOPRINT,
        No_Limitation,
        Only_Use_EcoPrint,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.Serializable()]
    [System.Xml.Serialization.XmlType(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/authentication_authorization_setting"
        )]
    public enum ICON_TYPE {
        /// <remarks/>
        MALE_1,
        
        /// <remarks/>
        MALE_2,
        
        /// <remarks/>
        FEMALE_1,
        
        /// <remarks/>
        FEMALE_2,
        
        /// <remarks/>
        SOCCER_1,
        
        /// <remarks/>
        TENNIS_1,
        
        /// <remarks/>
        BASKETBALL_1,
        
        /// <remarks/>
        PIANO_1,
        
        /// <remarks/>
        GUITAR_1,
        
        /// <remarks/>
        TRUMPET_1,
        
        /// <remarks/>
        CAR_1,
        
        /// <remarks/>
        BICYCLE_1,
        
        /// <remarks/>
        TRAIN_1,
        
        /// <remarks/>
        DOG_1,
        
        /// <remarks/>
        CAT_1,
        
        /// <remarks/>
        PARAKEET_1,
        
        /// <remarks/>
        SUNFLOWER_1,
        
        /// <remarks/>
        TULIPS_1,
        
        /// <remarks/>
        EARTH_1,
        
        /// <remarks/>
        MOON_1,
        
        /// <remarks/>
        LION,
        
        /// <remarks/>
        PANTHER,
        
        /// <remarks/>
        ZEBRA,
        
        /// <remarks/>
        GIRAFFE,
        
        /// <remarks/>
        TOUCAN,
        
        /// <remarks/>
        FOX,
        
        /// <remarks/>
        SHEEP,
        
        /// <remarks/>
        RHINOCEROS,
        
        /// <remarks/>
        PANDA,
        
        /// <remarks/>
        PENGUIN,
        
        /// <remarks/>
        ELEPHANT,
        
        /// <remarks/>
        DEER,
        
        /// <remarks/>
        LESSER_PANDA,
        
        /// <remarks/>
        MANDRILL,
        
        /// <remarks/>
        FROG,
        
        /// <remarks/>
        HAWK,
        
        /// <remarks/>
        RABBIT,
        
        /// <remarks/>
        DOLPHIN,
        
        /// <remarks/>
        POLAR_BEAR,
        
        /// <remarks/>
        HEDGEHOG,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/authentication_authorization_setting"
        )]
    public enum IC_CARD_LOGIN_METHOD_TYPE {
        
        /// <remarks/>
        IC_CARD_ONLY,
        
        /// <remarks/>
        IC_CARD_AND_PASSWORD,
        
        /// <remarks/>
        IC_CARD_AND_PIN,
        Off,
        Use_Password,
        Use_Pin,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/authentication_authorization_setting"
        )]
    public enum LDAP_AUTHENTICATION_MODE_TYPE {
        /// <remarks/>
        NORMAL,

        /// <remarks/>
        SASL,

        /// <remarks/>
        SASL_WITH_SIGN,
        SASL_With_Sign,
        Simple_Authentication,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/authentication_authorization_setting"
        )]
    public enum LDAP_ENCRYPTION_TYPE {
        /// <remarks/>
        OFF,

        /// <remarks/>
        LDAP_OVER_SSL,

        /// <remarks/>
        LDAP_V3_TLS,
        LDAPover_SSL,
        LDAPv3_TLS,
        Off,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/authentication_authorization_setting"
        )]
    public enum NETWORK_AUTHENTICATION_SERVER_TYPE {
        
        /// <remarks/>
        NTLM,
        
        /// <remarks/>
        KERBEROS,
        
        /// <remarks/>
        ACCOUNT_AGENCY,
        Active_Directory,
        Net_Kerveros,
        Net_NTLM,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/authentication_authorization_setting"
        )]
    public enum ON_OFF_TYPE {
        /// <remarks/>
        OFF,

        /// <remarks/>
        ON,
        Off,
        off,
        On,
        on,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/authentication_authorization_setting"
        )]
    public enum PASSWORD_RANDOMNESS_TYPE {
        /// <remarks/>
        NO_LIMITATION,

        /// <remarks/>
        ONE_LETTER_OR_HIGHER,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/authentication_authorization_setting"
        )]
    public enum PERMIT_PROHIBIT_TYPE {
        /// <remarks/>
        PERMIT,

        /// <remarks/>
        PROHIBIT,
        Permit,
        Prohibit,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/authentication_authorization_setting"
        )]
    public enum RESULT_CODE_TYPE {
        /// <remarks/>
        SUCCESS,
        
        /// <remarks/>
        ALL_GET_COMPLETE,
        
        /// <remarks/>
        CAPABILITY_ERROR,
        
        /// <remarks/>
        DATA_TYPE_MISMATCH_ERROR,
        
        /// <remarks/>
        INDIVIDUAL_ERROR,
        
        /// <remarks/>
        INFORMATION_NOT_FOUND_ERROR,
        
        /// <remarks/>
        INTERNAL_ERROR,
        
        /// <remarks/>
        INVALID_DATA_TYPE_ERROR,
        
        /// <remarks/>
        INVALID_VALUE_ERROR,
        
        /// <remarks/>
        MAXIMUM_INFORMATION_ERROR,
        
        /// <remarks/>
        NOT_INSTALLED_ERROR,
        
        /// <remarks/>
        NOT_SUPPORTED_ERROR,
        
        /// <remarks/>
        OVERLAPED_CODE_ERROR,
        
        /// <remarks/>
        PREPARING_NOW,
        
        /// <remarks/>
        SYSTEM_BUSY_ERROR,
        
        /// <remarks/>
        DEEP_SLEEP_NOW_ERROR,

        /// <remarks/>
        OVERLAPED_USER_INFO_ERROR,
        END,
        ERROR_INVALID_ICON_SELECTED,
        LOCAL_USER_ID_IS_INVALID,
        NO_INFORMATION,
        OK_BUT_FUNCTION_LIMITED,
        OK,
        SIMPLE_LOGIN_KEY_NUMBER_OVERFLOW,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/authentication_authorization_setting"
        )]
    public enum REVOCATION_TYPE {
        /// <remarks/>
        OCSP,

        /// <remarks/>
        CRL,

        /// <remarks/>
        OCSR_CRL,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.Serializable()]
    [System.Xml.Serialization.XmlType(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/authentication_authorization_setting"
        )]
    public enum SERVER_CERTIFICATION_TYPE {
        /// <remarks/>
        LEVEL_0,

        /// <remarks/>
        LEVEL_1,

        /// <remarks/>
        LEVEL_2,

        /// <remarks/>
        LEVEL_3,

        /// <remarks/>
        LEVEL_4,
    }

    /// <remarks/>
    public enum SHARE_SETTING_TYPE {
        /// <remarks/>
        SHARE,

        /// <remarks/>
        NOT_SHARE,
    }
}
