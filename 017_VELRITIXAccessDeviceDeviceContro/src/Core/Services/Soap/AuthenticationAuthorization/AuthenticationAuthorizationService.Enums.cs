using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap;
namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization
{
    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [Serializable]
    [XmlType(Namespace = "http://www.cydalio.com/ws/km-wsdl/security/authentication_authorization")]
    public enum ACCESS_LEVEL_TYPE
    {

        /// <remarks/>
        DEFAULT_ADMINISTRATOR,

        /// <remarks/>
        ADMINISTRATOR,

        /// <remarks/>
        USER,

        /// <remarks/>
        SERVICE_MASTER,
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [Serializable]
    [XmlType(Namespace = "http://www.cydalio.com/ws/km-wsdl/security/authentication_authorization")]
    public enum AUTHENTICATION_STATUS_TYPE
    {

        /// <remarks/>
        LOCAL_AUTHENTICATION,

        /// <remarks/>
        NETWORK_AUTHENTICATION,

        /// <remarks/>
        OFF,
        AUTHENTICATION_STATUS_CONFIGURED_FOR_EXTERNAL_AUTHENTCATION_SERVER,
        AUTHENTICATION_STATUS_CONFIGURED_FOR_INTERNAL_DATABASE,
        AUTHENTICATION_STATUS_NOT_CONFIGURED,
        disable_mode,
        LOGIN_PROTECT,
        LOGIN,
        LOGOUT,
        md5_mode,
        NO_AUTHENTICATION_REQUIRED,
        SERVICE_PROTECT,
        USER_PROTECT,
        xor_mode,
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [Serializable]
    [XmlType(Namespace = "http://www.cydalio.com/ws/km-wsdl/security/authentication_authorization")]
    public enum AUTHENTICATION_TYPE
    {

        /// <remarks/>
        LOCAL_AUTHENTICATION,

        /// <remarks/>
        NETWORK_AUTHENTICATION,

        /// <remarks/>
        SERVICE_AUTHENTICATION,
        AUTHENTICATION_TYPE_EXTERNAL_AUTHENTICATION_SERVER,
        AUTHENTICATION_TYPE_INTERNAL_DATABASE,
        DEVICE_AT,
        EP_USER,
        md5_type,
        None,
        SERVICE_MANAGEMENT_SERVICE,
        USER_MANAGEMENT_SERVICE,
        User,
        WEB_AUTHENTICATION,
        xor_type,
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [Serializable]
    [XmlType(Namespace = "http://www.cydalio.com/ws/km-wsdl/security/authentication_authorization")]
    public enum COMBINE_PERMIT_PROHIBIT_TYPE
    {

        /// <remarks/>
        NO_LIMITATION,

        /// <remarks/>
        ONLY_USE_2_IN_1_AND_4_IN_1,

        /// <remarks/>
        ONLY_USE_4_IN_1,
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [Serializable]
    [XmlType(Namespace = "http://www.cydalio.com/ws/km-wsdl/security/authentication_authorization")]
    public enum DUPLEX_PERMIT_PROHIBIT_TYPE
    {

        /// <remarks/>
        NO_LIMITATION,

        /// <remarks/>
        ONLY_USE_DUPLEX,
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [Serializable]
    [XmlType(Namespace = "http://www.cydalio.com/ws/km-wsdl/security/authentication_authorization")]
    public enum ECOPRINT_PERMIT_PROHIBIT_TYPE
    {

        /// <remarks/>
        NO_LIMITATION,

        /// <remarks/>
        ONLY_USE_ECOPRINT,
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [Serializable]
    [XmlType(Namespace = "http://www.cydalio.com/ws/km-wsdl/security/authentication_authorization")]
    public enum ENCODE_TYPE
    {

        /// <remarks/>
        HEX,

        /// <remarks/>
        BASE64,
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [Serializable]
    [XmlType(Namespace = "http://www.cydalio.com/ws/km-wsdl/security/authentication_authorization")]
    public enum ON_OFF_TYPE
    {

        /// <remarks/>
        OFF,

        /// <remarks/>
        ON,
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [Serializable]
    [XmlType(Namespace = "http://www.cydalio.com/ws/km-wsdl/security/authentication_authorization")]
    public enum PASSWORD_RANDOMNESS_TYPE
    {

        /// <remarks/>
        NO_LIMITATION,

        /// <remarks/>
        ONE_LETTER_OR_HIGHER,
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [Serializable]
    [XmlType(Namespace = "http://www.cydalio.com/ws/km-wsdl/security/authentication_authorization")]
    public enum PERMIT_PROHIBIT_TYPE
    {

        /// <remarks/>
        PERMIT,

        /// <remarks/>
        PROHIBIT,
    }

    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [Serializable]
    [XmlType(Namespace = "http://www.cydalio.com/ws/km-wsdl/security/authentication_authorization")]
    public enum RESULT_CODE_TYPE
    {

        /// <remarks/>
        SUCCESS,

        /// <remarks/>
        OUT_OF_LOGIN_SESSION_ERROR,

        /// <remarks/>
        INTERNAL_ERROR,

        /// <remarks/>
        INVALID_PASSWORD_OR_USERID_ERROR,

        /// <remarks/>
        INVALID_USERID_ERROR,

        /// <remarks/>
        INVALID_PASSWORD_ERROR,

        /// <remarks/>
        INVALID_AUTHENTICATION_TYPE_ERROR,

        /// <remarks/>
        INVALID_TOKEN_ERROR,

        /// <remarks/>
        DOMAIN_NAME_ERROR,

        /// <remarks/>
        KERBEROS_SKEW_ERROR,

        /// <remarks/>
        NOT_SUPPORTED_ERROR,

        /// <remarks/>
        ACCOUNT_LOCKOUT_ERROR,

        /// <remarks/>
        DEEP_SLEEP_NOW_ERROR,

        /// <remarks/>
        PASSWORD_POLICY_ERROR,

        /// <remarks/>
        PASSWORD_EXPIRED_ERROR,
        DEVICE_IN_DEEP_SLEEP,
        INVALID_AUTHENTICATION_TYPE,
        INVALID_CREDENTIALS,
        INVALID_DOMAIN,
        INVALID_LOGIN,
        INVALID_PASSWORD,
        INVALID_TOKEN,
        Item0,
        KERBEROS_SKEW,
        LOGIN_OUT_OF_SESSION,
        NOT_SUPPORTED,
        OK,
        PASSWORD_EXPIRED,
        PASSWORD_POLICY_FAIL,
        USER_LOCKED,
        RESULT_CODE_PROCESSING,
    }
}
