namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings {
    using System;
    using Soap.AuthenticationAuthorization;
    using Soap.DeviceSettingManagement.DeviceSettings;
    using Soap.DeviceSettingManagement.DeviceSettings.PaperParameter;


      /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public enum A6_HAGAKI_TYPE {
        /// <remarks/>
        A6,

        /// <remarks/>
        HAGAKI,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public enum ADJUST_LEVEL_TYPE {
        /// <remarks/>
        AUTO,

        /// <remarks/>
        NEGATIVE_7,

        /// <remarks/>
        NEGATIVE_6_5,

        /// <remarks/>
        NEGATIVE_6,

        /// <remarks/>
        NEGATIVE_5_5,

        /// <remarks/>
        NEGATIVE_5,

        /// <remarks/>
        NEGATIVE_4_5,

        /// <remarks/>
        NEGATIVE_4,

        /// <remarks/>
        NEGATIVE_3_5,

        /// <remarks/>
        NEGATIVE_3,

        /// <remarks/>
        NEGATIVE_2_5,

        /// <remarks/>
        NEGATIVE_2,

        /// <remarks/>
        NEGATIVE_1_5,

        /// <remarks/>
        NEGATIVE_1,

        /// <remarks/>
        NEGATIVE_0_5,

        /// <remarks/>
        NEUTRAL_0,

        /// <remarks/>
        POSITIVE_0_5,

        /// <remarks/>
        POSITIVE_1,

        /// <remarks/>
        POSITIVE_1_5,

        /// <remarks/>
        POSITIVE_2,

        /// <remarks/>
        POSITIVE_2_5,

        /// <remarks/>
        POSITIVE_3,

        /// <remarks/>
        POSITIVE_3_5,

        /// <remarks/>
        POSITIVE_4,

        /// <remarks/>
        POSITIVE_4_5,

        /// <remarks/>
        POSITIVE_5,

        /// <remarks/>
        POSITIVE_5_5,

        /// <remarks/>
        POSITIVE_6,

        /// <remarks/>
        POSITIVE_6_5,

        /// <remarks/>
        POSITIVE_7,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public enum ATTACHMENT_IMAGE_SETTING_TYPE {
        
        /// <remarks/>
        REDUCTION,
        
        /// <remarks/>
        EQUAL,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.17929")]
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public enum ATTACHMENT_PAGE_SETTING_TYPE {
        
        /// <remarks/>
        SEND_PAGE,
        
        /// <remarks/>
        TEXT_PAGE,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public enum AUTHENTICATION_TYPE {
        
        /// <remarks/>
        NTLM,
        
        /// <remarks/>
        KERBEROS,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public enum AUTH_MODE_TYPE {
        /// <remarks/>
        OFF,

        /// <remarks/>
        LOCAL,

        /// <remarks/>
        NETWORK,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public enum AUTO_CALIBRATION_TYPE {
        
        /// <remarks/>
        AUTO,
        
        /// <remarks/>
        SHORT,
        
        /// <remarks/>
        NORMAL,
        
        /// <remarks/>
        LONG,
        
        /// <remarks/>
        CUSTOM,
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.6.1055.0")]
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public enum AUTO_CLEAR_JOB_SETTING_TYPE {
        
        /// <remarks/>
        SAVE,
        
        /// <remarks/>
        CLEAR,
    }
}
