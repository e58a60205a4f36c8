namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.CertificationManagement {
    using Soap.AuthenticationAuthorization;
    using Soap.DeviceSettingManagement.CertificationManagement;


    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/certificate_management")]
    public enum ASSIGNMENT_PROTOCOL_TYPE {
        
        /// <remarks/>
        NONE,
        
        /// <remarks/>
        GENERAL_CLIENT,
        
        /// <remarks/>
        IEEE_802_1X,
        
        /// <remarks/>
        DSM,
        
        /// <remarks/>
        THINPRINT,
        
        /// <remarks/>
        HTTP_IPP,
        
        /// <remarks/>
        ENHANCED_WSD,
        
        /// <remarks/>
        IPSEC_RULE_1,
        
        /// <remarks/>
        IPSEC_RULE_2,
        
        /// <remarks/>
        IPSEC_RULE_3,
        
        /// <remarks/>
        IPSEC_RULE_4,
        
        /// <remarks/>
        IPSEC_RULE_5,
        
        /// <remarks/>
        IPSEC_RULE_6,
        
        /// <remarks/>
        IPSEC_RULE_7,
        
        /// <remarks/>
        IPSEC_RULE_8,
        
        /// <remarks/>
        IPSEC_RULE_9,
        
        /// <remarks/>
        IPSEC_RULE_10,
        
        /// <remarks/>
        ESCL,
        
        /// <remarks/>
        WI_FI,
        
        /// <remarks/>
        REST,
        
        /// <remarks/>
        RFB_SSL,
        
        /// <remarks/>
        ENHANCED_RFB_SSL,
        
        /// <remarks/>
        SYSLOG,

        /// <remarks/>
        S_MIME,

        /// <remarks/>
        DIGITAL_SIGNATURE,

        /// <remarks/>
        XJMF_TLS,
        DSM_SCAN,
        ESCL_OVER_SSL,
        THIN_PRINT,
        WIFI,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/certificate_management")]
    public enum CERTIFICATE_STATUS_TYPE {
        
        /// <remarks/>
        INACTIVE,
        
        /// <remarks/>
        ACTIVE,

        /// <remarks/>
        INACTIVE_CREATED_CSR,
        ENABLED,
        free,
        installed,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/certificate_management")]
    public enum CREATE_SELF_CERTIFICATE_KEY_LENGTH_TYPE {
        
        /// <remarks/>
        KEY_LENGTH_1024,
        
        /// <remarks/>
        KEY_LENGTH_2048,
        
        /// <remarks/>
        KEY_LENGTH_4096,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/certificate_management")]
    public enum DEVICE_CERTIFICATE_CATEGORY_TYPE {
        /// <remarks/>
        DEVICE_ISSUED,

        /// <remarks/>
        CA_ISSUED,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/certificate_management")]
    public enum DEVICE_CERTIFICATE_INSTALLATION_AREA_TYPE {
        
        /// <remarks/>
        DEVICE_1,
        
        /// <remarks/>
        DEVICE_2,
        
        /// <remarks/>
        DEVICE_3,
        
        /// <remarks/>
        DEVICE_4,
        
        /// <remarks/>
        DEVICE_5,
        NETWORK_CREDENTIALS,
        TLS,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/certificate_management")]
    public enum REMOVABLE_INFORMATION_TYPE {
        /// <remarks/>
        REMOVABLE,

        /// <remarks/>
        UNREMOVABLE,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/certificate_management")]
    public enum RESULT_CODE_TYPE {
        /// <remarks/>
        SUCCESS,

        /// <remarks/>
        INTERNAL_ERROR,

        /// <remarks/>
        CERTIFICATE_NOT_EXIST_ERROR,

        /// <remarks/>
        CERTIFICATE_EXIST_ERROR,
        
        /// <remarks/>
        INVALID_VALUE_ERROR,
        
        /// <remarks/>
        INVALID_CERTIFICATE_ERROR,
        
        /// <remarks/>
        INVALID_PASSWORD_ERROR,
        
        /// <remarks/>
        UNREMOVABLE_ERROR,

        /// <remarks/>
        DEEP_SLEEP_NOW_ERROR,
        CERT_EXPIRED,
        CERT_XML_INFO_NUM_EXCEEDS_MAX,
        container_is_not_empty,
        invalid_format,
        not_allow_registration,
        OK,
        password_do_not_match,
        success,
        UNABLE_TO_REGISTER_INVALID_CERT,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/certificate_management")]
    public enum ROOT_CERTIFICATE_INSTALLATION_AREA_TYPE {
        
        /// <remarks/>
        ROOT_1,
        
        /// <remarks/>
        ROOT_2,
        
        /// <remarks/>
        ROOT_3,
        
        /// <remarks/>
        ROOT_4,
        
        /// <remarks/>
        ROOT_5,
        TLS,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/certificate_management")]
    public enum SANS_TYPE {
        
        /// <remarks/>
        NONE,
        
        /// <remarks/>
        DNS,
        
        /// <remarks/>
        EMAIL,
        
        /// <remarks/>
        IPV4,
        
        /// <remarks/>
        IPV6,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/certificate_management")]
    public enum SCEP_ENROLLMENT_STATUS_TYPE {
        
        /// <remarks/>
        SCEP_ENROLLMENT_STATUS_NONE,
        
        /// <remarks/>
        SCEP_ENROLLMENT_STATUS_RUNNING,
        
        /// <remarks/>
        SCEP_ENROLLMENT_STATUS_CANCELING,
        
        /// <remarks/>
        SCEP_ENROLLMENT_STATUS_ENROLL_COMPLETED,
        
        /// <remarks/>
        SCEP_ENROLLMENT_STATUS_ISSUED,
        
        /// <remarks/>
        SCEP_ENROLLMENT_STATUS_SETTING_ERROR,
        
        /// <remarks/>
        SCEP_ENROLLMENT_STATUS_CONNECT_ERROR,
        
        /// <remarks/>
        SCEP_ENROLLMENT_STATUS_TRANSFER_ERROR,
        
        /// <remarks/>
        SCEP_ENROLLMENT_STATUS_SERVER_ERROR,
        
        /// <remarks/>
        SCEP_ENROLLMENT_STATUS_VERIFY_CHECK_ERROR,
        
        /// <remarks/>
        SCEP_ENROLLMENT_STATUS_USER_CANCEL,
        
        /// <remarks/>
        SCEP_ENROLLMENT_STATUS_OTHER_ERROR,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/certificate_management")]
    public enum SUBJECT_ALTERNATIVE_NAME_TYPE {
        
        /// <remarks/>
        FQDN,
        
        /// <remarks/>
        EMAIL,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/certificate_management")]
    public enum VALIDATE_STATUS_TYPE
    {
        
        /// <remarks/>
        VALIDATE_STATUS_STARTING,
        
        /// <remarks/>
        VALIDATE_STATUS_VALIDATING,
        
        /// <remarks/>
        VALIDATE_STATUS_CANCELING,
        
        /// <remarks/>
        VALIDATE_STATUS_OK,
        
        /// <remarks/>
        VALIDATE_STATUS_REVOKED,
        
        /// <remarks/>
        VALIDATE_STATUS_EXPIRE,
        
        /// <remarks/>
        VALIDATE_STATUS_X509_VERIFY_FAILED,
        
        /// <remarks/>
        VALIDATE_STATUS_FAILED,
        
        /// <remarks/>
        VALIDATE_STATUS_CANCELED,
        
        /// <remarks/>
        VALIDATE_STATUS_CANCEL_FAILED,
        
        /// <remarks/>
        VALIDATE_STATUS_UNKNOWN,
    }
}
