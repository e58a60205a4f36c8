namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public class SCEP_SETTING_ENTRY {
        
        private SCEP_SERVER_SETTING_ENTRY certificate_2Field;
        
        private SCEP_SERVER_SETTING_ENTRY certificate_3Field;
        
        private SCEP_SERVER_SETTING_ENTRY certificate_4Field;
        
        private SCEP_SERVER_SETTING_ENTRY certificate_5Field;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public SCEP_SERVER_SETTING_ENTRY certificate_2 {
            get {
                return this.certificate_2Field;
            }
            set {
                this.certificate_2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public SCEP_SERVER_SETTING_ENTRY certificate_3 {
            get {
                return this.certificate_3Field;
            }
            set {
                this.certificate_3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public SCEP_SERVER_SETTING_ENTRY certificate_4 {
            get {
                return this.certificate_4Field;
            }
            set {
                this.certificate_4Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public SCEP_SERVER_SETTING_ENTRY certificate_5 {
            get {
                return this.certificate_5Field;
            }
            set {
                this.certificate_5Field = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public class REVOCATION_CHECK_ENTRY {
        
        private int revocation_cache_timeField;
        
        private bool revocation_cache_timeFieldSpecified;
        
        private OCSP_SETTING_ENTRY ocsp_settingField;
        
        private CRL_SETTING_ENTRY crl_settingField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int revocation_cache_time {
            get {
                return this.revocation_cache_timeField;
            }
            set {
                this.revocation_cache_timeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool revocation_cache_timeSpecified {
            get {
                return this.revocation_cache_timeFieldSpecified;
            }
            set {
                this.revocation_cache_timeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public OCSP_SETTING_ENTRY ocsp_setting {
            get {
                return this.ocsp_settingField;
            }
            set {
                this.ocsp_settingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public CRL_SETTING_ENTRY crl_setting {
            get {
                return this.crl_settingField;
            }
            set {
                this.crl_settingField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public class SCEP_REVOCATION_CHECK_TYPE_CAPABILITY_ENTRY {
        
        private SCEP_REVOCATION_CHECK_TYPE[] scep_revocation_checkField;
        
        private READ_WRITE_TYPE read_writeField;

        [System.Xml.Serialization.XmlElementAttribute("scep_revocation_check", Order=0)]
        public SCEP_REVOCATION_CHECK_TYPE[] scep_revocation_check {
            get {
                return this.scep_revocation_checkField;
            }
            set {
                this.scep_revocation_checkField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public READ_WRITE_TYPE read_write {
            get {
                return this.read_writeField;
            }
            set {
                this.read_writeField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public class SCEP_SERVER_SETTING_CAPABILITY_ENTRY {
        
        private SCEP_REVOCATION_CHECK_TYPE_CAPABILITY_ENTRY revocation_check_modeField;

        public SCEP_REVOCATION_CHECK_TYPE_CAPABILITY_ENTRY revocation_check_mode {
            get {
                return this.revocation_check_modeField;
            }
            set {
                this.revocation_check_modeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public class SCEP_SETTING_CAPABILITY_ENTRY {
        
        private SCEP_SERVER_SETTING_CAPABILITY_ENTRY certificate_2Field;

        public SCEP_SERVER_SETTING_CAPABILITY_ENTRY certificate_2 {
            get {
                return this.certificate_2Field;
            }
            set {
                this.certificate_2Field = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public class DEVICE_CERTIFICATION_TYPE_CAPABILITY_ENTRY {
        
        private DEVICE_CERTIFICATION_TYPE[] device_certificationField;
        
        private READ_WRITE_TYPE read_writeField;

        [System.Xml.Serialization.XmlElementAttribute("device_certification", Order=0)]
        public DEVICE_CERTIFICATION_TYPE[] device_certification {
            get {
                return this.device_certificationField;
            }
            set {
                this.device_certificationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public READ_WRITE_TYPE read_write {
            get {
                return this.read_writeField;
            }
            set {
                this.read_writeField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public class OCSP_SETTING_ENTRY {
        
        private ON_OFF_TYPE policy_use_aiaField;
        
        private bool policy_use_aiaFieldSpecified;
        
        private int available_url_numberField;
        
        private bool available_url_numberFieldSpecified;
        
        private string server_addressField;
        
        private int timeoutField;
        
        private bool timeoutFieldSpecified;
        
        private int retry_maxField;
        
        private bool retry_maxFieldSpecified;
        
        private int retry_periodField;
        
        private bool retry_periodFieldSpecified;
        
        private ON_OFF_TYPE nonce_extensionField;
        
        private bool nonce_extensionFieldSpecified;
        
        private ON_OFF_TYPE signing_checkField;
        
        private bool signing_checkFieldSpecified;
        
        private ON_OFF_TYPE validity_checkField;
        
        private bool validity_checkFieldSpecified;
        
        private ON_OFF_TYPE connection_continuation_modeField;
        
        private bool connection_continuation_modeFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ON_OFF_TYPE policy_use_aia {
            get {
                return this.policy_use_aiaField;
            }
            set {
                this.policy_use_aiaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool policy_use_aiaSpecified {
            get {
                return this.policy_use_aiaFieldSpecified;
            }
            set {
                this.policy_use_aiaFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int available_url_number {
            get {
                return this.available_url_numberField;
            }
            set {
                this.available_url_numberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool available_url_numberSpecified {
            get {
                return this.available_url_numberFieldSpecified;
            }
            set {
                this.available_url_numberFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string server_address {
            get {
                return this.server_addressField;
            }
            set {
                this.server_addressField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public int timeout {
            get {
                return this.timeoutField;
            }
            set {
                this.timeoutField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool timeoutSpecified {
            get {
                return this.timeoutFieldSpecified;
            }
            set {
                this.timeoutFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public int retry_max {
            get {
                return this.retry_maxField;
            }
            set {
                this.retry_maxField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool retry_maxSpecified {
            get {
                return this.retry_maxFieldSpecified;
            }
            set {
                this.retry_maxFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public int retry_period {
            get {
                return this.retry_periodField;
            }
            set {
                this.retry_periodField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool retry_periodSpecified {
            get {
                return this.retry_periodFieldSpecified;
            }
            set {
                this.retry_periodFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public ON_OFF_TYPE nonce_extension {
            get {
                return this.nonce_extensionField;
            }
            set {
                this.nonce_extensionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool nonce_extensionSpecified {
            get {
                return this.nonce_extensionFieldSpecified;
            }
            set {
                this.nonce_extensionFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public ON_OFF_TYPE signing_check {
            get {
                return this.signing_checkField;
            }
            set {
                this.signing_checkField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool signing_checkSpecified {
            get {
                return this.signing_checkFieldSpecified;
            }
            set {
                this.signing_checkFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public ON_OFF_TYPE validity_check {
            get {
                return this.validity_checkField;
            }
            set {
                this.validity_checkField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool validity_checkSpecified {
            get {
                return this.validity_checkFieldSpecified;
            }
            set {
                this.validity_checkFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public ON_OFF_TYPE connection_continuation_mode {
            get {
                return this.connection_continuation_modeField;
            }
            set {
                this.connection_continuation_modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool connection_continuation_modeSpecified {
            get {
                return this.connection_continuation_modeFieldSpecified;
            }
            set {
                this.connection_continuation_modeFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public class CRL_SETTING_ENTRY {
        
        private ON_OFF_TYPE policy_use_cdpField;
        
        private bool policy_use_cdpFieldSpecified;
        
        private int available_url_numberField;
        
        private bool available_url_numberFieldSpecified;
        
        private string server_addressField;
        
        private int timeoutField;
        
        private bool timeoutFieldSpecified;
        
        private string user_name_for_ldapField;
        
        private string password_for_ldapField;
        
        private int retry_maxField;
        
        private bool retry_maxFieldSpecified;
        
        private int retry_periodField;
        
        private bool retry_periodFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ON_OFF_TYPE policy_use_cdp {
            get {
                return this.policy_use_cdpField;
            }
            set {
                this.policy_use_cdpField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool policy_use_cdpSpecified {
            get {
                return this.policy_use_cdpFieldSpecified;
            }
            set {
                this.policy_use_cdpFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int available_url_number {
            get {
                return this.available_url_numberField;
            }
            set {
                this.available_url_numberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool available_url_numberSpecified {
            get {
                return this.available_url_numberFieldSpecified;
            }
            set {
                this.available_url_numberFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string server_address {
            get {
                return this.server_addressField;
            }
            set {
                this.server_addressField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public int timeout {
            get {
                return this.timeoutField;
            }
            set {
                this.timeoutField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool timeoutSpecified {
            get {
                return this.timeoutFieldSpecified;
            }
            set {
                this.timeoutFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string user_name_for_ldap {
            get {
                return this.user_name_for_ldapField;
            }
            set {
                this.user_name_for_ldapField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string password_for_ldap {
            get {
                return this.password_for_ldapField;
            }
            set {
                this.password_for_ldapField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public int retry_max {
            get {
                return this.retry_maxField;
            }
            set {
                this.retry_maxField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool retry_maxSpecified {
            get {
                return this.retry_maxFieldSpecified;
            }
            set {
                this.retry_maxFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public int retry_period {
            get {
                return this.retry_periodField;
            }
            set {
                this.retry_periodField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool retry_periodSpecified {
            get {
                return this.retry_periodFieldSpecified;
            }
            set {
                this.retry_periodFieldSpecified = value;
            }
        }
    }
}
