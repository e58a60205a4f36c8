namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public class LDAP_ENTRY
    {

        private ON_OFF_TYPE protocol_modeField;

        private bool protocol_modeFieldSpecified;

        private string server_nameField;

        private int port_numberField;

        private bool port_numberFieldSpecified;

        private int seach_timeoutField;

        private bool seach_timeoutFieldSpecified;

        private string user_nameField;

        private string passwordField;

        private int max_seach_resultField;

        private bool max_seach_resultFieldSpecified;

        private string seach_baseField;

        private LDAP_ENCRYPTION_TYPE ldaps_protocol_modeField;

        private bool ldaps_protocol_modeFieldSpecified;

        private LDAP_DISPLAY_MODE_TYPE display_modeField;

        private bool display_modeFieldSpecified;

        private LDAP_AUTHENTICATION_MODE_TYPE authentication_modeField;

        private bool authentication_modeFieldSpecified;

        private MULTI_LDAP_SERVER_SETTING_ENTRY[] multi_ldap_server_settingField;

        private MULTI_LDAP_SERVER_SETTING_ENTRY[] multi_ldap_server_setting_for_fax_serverField;

        private SERVER_CERTIFICATE_VALIDATION_SETTING_ENTRY certificate_validation_settingField;

        public ON_OFF_TYPE protocol_mode
        {
            get
            {
                return this.protocol_modeField;
            }
            set
            {
                this.protocol_modeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool protocol_modeSpecified
        {
            get
            {
                return this.protocol_modeFieldSpecified;
            }
            set
            {
                this.protocol_modeFieldSpecified = value;
            }
        }

        public string server_name
        {
            get
            {
                return this.server_nameField;
            }
            set
            {
                this.server_nameField = value;
            }
        }

        public int port_number
        {
            get
            {
                return this.port_numberField;
            }
            set
            {
                this.port_numberField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool port_numberSpecified
        {
            get
            {
                return this.port_numberFieldSpecified;
            }
            set
            {
                this.port_numberFieldSpecified = value;
            }
        }

        public int seach_timeout
        {
            get
            {
                return this.seach_timeoutField;
            }
            set
            {
                this.seach_timeoutField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool seach_timeoutSpecified
        {
            get
            {
                return this.seach_timeoutFieldSpecified;
            }
            set
            {
                this.seach_timeoutFieldSpecified = value;
            }
        }

        public string user_name
        {
            get
            {
                return this.user_nameField;
            }
            set
            {
                this.user_nameField = value;
            }
        }

        public string password
        {
            get
            {
                return this.passwordField;
            }
            set
            {
                this.passwordField = value;
            }
        }

        public int max_seach_result
        {
            get
            {
                return this.max_seach_resultField;
            }
            set
            {
                this.max_seach_resultField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool max_seach_resultSpecified
        {
            get
            {
                return this.max_seach_resultFieldSpecified;
            }
            set
            {
                this.max_seach_resultFieldSpecified = value;
            }
        }

        public string seach_base
        {
            get
            {
                return this.seach_baseField;
            }
            set
            {
                this.seach_baseField = value;
            }
        }

        public LDAP_ENCRYPTION_TYPE ldaps_protocol_mode
        {
            get
            {
                return this.ldaps_protocol_modeField;
            }
            set
            {
                this.ldaps_protocol_modeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ldaps_protocol_modeSpecified
        {
            get
            {
                return this.ldaps_protocol_modeFieldSpecified;
            }
            set
            {
                this.ldaps_protocol_modeFieldSpecified = value;
            }
        }

        public LDAP_DISPLAY_MODE_TYPE display_mode
        {
            get
            {
                return this.display_modeField;
            }
            set
            {
                this.display_modeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool display_modeSpecified
        {
            get
            {
                return this.display_modeFieldSpecified;
            }
            set
            {
                this.display_modeFieldSpecified = value;
            }
        }

        public LDAP_AUTHENTICATION_MODE_TYPE authentication_mode
        {
            get
            {
                return this.authentication_modeField;
            }
            set
            {
                this.authentication_modeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool authentication_modeSpecified
        {
            get
            {
                return this.authentication_modeFieldSpecified;
            }
            set
            {
                this.authentication_modeFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("multi_ldap_server_setting")]
        public MULTI_LDAP_SERVER_SETTING_ENTRY[] multi_ldap_server_setting
        {
            get
            {
                return this.multi_ldap_server_settingField;
            }
            set
            {
                this.multi_ldap_server_settingField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("multi_ldap_server_setting_for_fax_server")]
        public MULTI_LDAP_SERVER_SETTING_ENTRY[] multi_ldap_server_setting_for_fax_server
        {
            get
            {
                return this.multi_ldap_server_setting_for_fax_serverField;
            }
            set
            {
                this.multi_ldap_server_setting_for_fax_serverField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute()]
        public SERVER_CERTIFICATE_VALIDATION_SETTING_ENTRY certificate_validation_setting
        {
            get
            {
                return this.certificate_validation_settingField;
            }
            set
            {
                this.certificate_validation_settingField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public class FTP_ENTRY
    {

        private ON_OFF_TYPE protocol_modeField;

        private bool protocol_modeFieldSpecified;

        private int port_numberField;

        private bool port_numberFieldSpecified;

        private ON_OFF_TYPE ssl_modeField;

        private bool ssl_modeFieldSpecified;

        private SERVER_CERTIFICATE_VALIDATION_SETTING_ENTRY certificate_validation_settingField;

        public ON_OFF_TYPE protocol_mode
        {
            get
            {
                return this.protocol_modeField;
            }
            set
            {
                this.protocol_modeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool protocol_modeSpecified
        {
            get
            {
                return this.protocol_modeFieldSpecified;
            }
            set
            {
                this.protocol_modeFieldSpecified = value;
            }
        }

        public int port_number
        {
            get
            {
                return this.port_numberField;
            }
            set
            {
                this.port_numberField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool port_numberSpecified
        {
            get
            {
                return this.port_numberFieldSpecified;
            }
            set
            {
                this.port_numberFieldSpecified = value;
            }
        }

        public ON_OFF_TYPE ssl_mode
        {
            get
            {
                return this.ssl_modeField;
            }
            set
            {
                this.ssl_modeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ssl_modeSpecified
        {
            get
            {
                return this.ssl_modeFieldSpecified;
            }
            set
            {
                this.ssl_modeFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute()]
        public SERVER_CERTIFICATE_VALIDATION_SETTING_ENTRY certificate_validation_setting
        {
            get
            {
                return this.certificate_validation_settingField;
            }
            set
            {
                this.certificate_validation_settingField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public class SMB_ENTRY
    {

        private ON_OFF_TYPE protocol_modeField;

        private bool protocol_modeFieldSpecified;

        private int port_numberField;

        private bool port_numberFieldSpecified;

        private AVAILABLE_NETWORK_TYPE[] available_networkField;

        private ON_OFF_TYPE direct_writing_modeField;

        private bool direct_writing_modeFieldSpecified;

        private ON_OFF_TYPE smbv1_settingField;

        private bool smbv1_settingFieldSpecified;

        private AUTHENTICATION_TYPE authentication_typeField;

        private bool authentication_typeFieldSpecified;

        private ON_OFF_TYPE fallbackField;

        private bool fallbackFieldSpecified;

        private string default_domainField;

        public ON_OFF_TYPE protocol_mode
        {
            get
            {
                return this.protocol_modeField;
            }
            set
            {
                this.protocol_modeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool protocol_modeSpecified
        {
            get
            {
                return this.protocol_modeFieldSpecified;
            }
            set
            {
                this.protocol_modeFieldSpecified = value;
            }
        }

        public int port_number
        {
            get
            {
                return this.port_numberField;
            }
            set
            {
                this.port_numberField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool port_numberSpecified
        {
            get
            {
                return this.port_numberFieldSpecified;
            }
            set
            {
                this.port_numberFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("available_network")]
        public AVAILABLE_NETWORK_TYPE[] available_network
        {
            get
            {
                return this.available_networkField;
            }
            set
            {
                this.available_networkField = value;
            }
        }

        public ON_OFF_TYPE direct_writing_mode
        {
            get
            {
                return this.direct_writing_modeField;
            }
            set
            {
                this.direct_writing_modeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool direct_writing_modeSpecified
        {
            get
            {
                return this.direct_writing_modeFieldSpecified;
            }
            set
            {
                this.direct_writing_modeFieldSpecified = value;
            }
        }

        public ON_OFF_TYPE smbv1_setting
        {
            get
            {
                return this.smbv1_settingField;
            }
            set
            {
                this.smbv1_settingField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool smbv1_settingSpecified
        {
            get
            {
                return this.smbv1_settingFieldSpecified;
            }
            set
            {
                this.smbv1_settingFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute()]
        public AUTHENTICATION_TYPE authentication_type
        {
            get
            {
                return this.authentication_typeField;
            }
            set
            {
                this.authentication_typeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool authentication_typeSpecified
        {
            get
            {
                return this.authentication_typeFieldSpecified;
            }
            set
            {
                this.authentication_typeFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute()]
        public ON_OFF_TYPE fallback
        {
            get
            {
                return this.fallbackField;
            }
            set
            {
                this.fallbackField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool fallbackSpecified
        {
            get
            {
                return this.fallbackFieldSpecified;
            }
            set
            {
                this.fallbackFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute()]
        public string default_domain
        {
            get
            {
                return this.default_domainField;
            }
            set
            {
                this.default_domainField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public class EMAIL_ENTRY
    {

        private string subjectField;

        private string bodyField;

        private string body2Field;

        private string body3Field;

        private EMAIL_SELECT_INFORMATION_TYPE information_selectField;

        private bool information_selectFieldSpecified;

        public string subject
        {
            get
            {
                return this.subjectField;
            }
            set
            {
                this.subjectField = value;
            }
        }

        public string body
        {
            get
            {
                return this.bodyField;
            }
            set
            {
                this.bodyField = value;
            }
        }

        public string body2
        {
            get
            {
                return this.body2Field;
            }
            set
            {
                this.body2Field = value;
            }
        }

        public string body3
        {
            get
            {
                return this.body3Field;
            }
            set
            {
                this.body3Field = value;
            }
        }

        public EMAIL_SELECT_INFORMATION_TYPE information_select
        {
            get
            {
                return this.information_selectField;
            }
            set
            {
                this.information_selectField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool information_selectSpecified
        {
            get
            {
                return this.information_selectFieldSpecified;
            }
            set
            {
                this.information_selectFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public class SMTP_MESSAGE_SETTING_ENTRY
    {

        private int mail_size_limitField;

        private bool mail_size_limitFieldSpecified;

        private string sender_addressField;

        private string signatureField;

        public int mail_size_limit
        {
            get
            {
                return this.mail_size_limitField;
            }
            set
            {
                this.mail_size_limitField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool mail_size_limitSpecified
        {
            get
            {
                return this.mail_size_limitFieldSpecified;
            }
            set
            {
                this.mail_size_limitFieldSpecified = value;
            }
        }

        public string sender_address
        {
            get
            {
                return this.sender_addressField;
            }
            set
            {
                this.sender_addressField = value;
            }
        }

        public string signature
        {
            get
            {
                return this.signatureField;
            }
            set
            {
                this.signatureField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public class SMTP_ENTRY
    {

        private ON_OFF_TYPE protocol_modeField;

        private bool protocol_modeFieldSpecified;

        private int smtp_port_numberField;

        private bool smtp_port_numberFieldSpecified;

        private string smtp_server_nameField;

        private int smtp_server_timeoutField;

        private bool smtp_server_timeoutFieldSpecified;

        private SMTP_AUTHENTICATION_PROTOCOL_TYPE authentication_protocolField;

        private bool authentication_protocolFieldSpecified;

        private SMTP_AUTHENTICATE_AS_TYPE authenticate_asField;

        private bool authenticate_asFieldSpecified;

        private string login_user_nameField;

        private string login_passwordField;

        private int pop_before_smtp_timeoutField;

        private bool pop_before_smtp_timeoutFieldSpecified;

        private SMTP_MESSAGE_SETTING_ENTRY send_message_settingField;

        private EMAIL_DOMAIN_RESTRICTION_TYPE domain_restriction_modeField;

        private bool domain_restriction_modeFieldSpecified;

        private string[] domain_nameField;

        private SSL_ENCRYPTION_TYPE smtps_protocol_modeField;

        private bool smtps_protocol_modeFieldSpecified;

        private SERVER_CERTIFICATE_VALIDATION_SETTING_ENTRY certificate_validation_settingField;

        private PROXY_AUTHENTICATION_ENTRY proxy_authenticationField;

        public PROXY_AUTHENTICATION_ENTRY proxy_authentication
        {
            get
            {
                return this.proxy_authenticationField;
            }
            set
            {
                this.proxy_authenticationField = value;
            }
        }

        public ON_OFF_TYPE protocol_mode
        {
            get
            {
                return this.protocol_modeField;
            }
            set
            {
                this.protocol_modeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool protocol_modeSpecified
        {
            get
            {
                return this.protocol_modeFieldSpecified;
            }
            set
            {
                this.protocol_modeFieldSpecified = value;
            }
        }

        public int smtp_port_number
        {
            get
            {
                return this.smtp_port_numberField;
            }
            set
            {
                this.smtp_port_numberField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool smtp_port_numberSpecified
        {
            get
            {
                return this.smtp_port_numberFieldSpecified;
            }
            set
            {
                this.smtp_port_numberFieldSpecified = value;
            }
        }

        public string smtp_server_name
        {
            get
            {
                return this.smtp_server_nameField;
            }
            set
            {
                this.smtp_server_nameField = value;
            }
        }

        public int smtp_server_timeout
        {
            get
            {
                return this.smtp_server_timeoutField;
            }
            set
            {
                this.smtp_server_timeoutField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool smtp_server_timeoutSpecified
        {
            get
            {
                return this.smtp_server_timeoutFieldSpecified;
            }
            set
            {
                this.smtp_server_timeoutFieldSpecified = value;
            }
        }

        public SMTP_AUTHENTICATION_PROTOCOL_TYPE authentication_protocol
        {
            get
            {
                return this.authentication_protocolField;
            }
            set
            {
                this.authentication_protocolField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool authentication_protocolSpecified
        {
            get
            {
                return this.authentication_protocolFieldSpecified;
            }
            set
            {
                this.authentication_protocolFieldSpecified = value;
            }
        }

        public SMTP_AUTHENTICATE_AS_TYPE authenticate_as
        {
            get
            {
                return this.authenticate_asField;
            }
            set
            {
                this.authenticate_asField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool authenticate_asSpecified
        {
            get
            {
                return this.authenticate_asFieldSpecified;
            }
            set
            {
                this.authenticate_asFieldSpecified = value;
            }
        }

        public string login_user_name
        {
            get
            {
                return this.login_user_nameField;
            }
            set
            {
                this.login_user_nameField = value;
            }
        }

        public string login_password
        {
            get
            {
                return this.login_passwordField;
            }
            set
            {
                this.login_passwordField = value;
            }
        }

        public int pop_before_smtp_timeout
        {
            get
            {
                return this.pop_before_smtp_timeoutField;
            }
            set
            {
                this.pop_before_smtp_timeoutField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool pop_before_smtp_timeoutSpecified
        {
            get
            {
                return this.pop_before_smtp_timeoutFieldSpecified;
            }
            set
            {
                this.pop_before_smtp_timeoutFieldSpecified = value;
            }
        }

        public SMTP_MESSAGE_SETTING_ENTRY send_message_setting
        {
            get
            {
                return this.send_message_settingField;
            }
            set
            {
                this.send_message_settingField = value;
            }
        }

        public EMAIL_DOMAIN_RESTRICTION_TYPE domain_restriction_mode
        {
            get
            {
                return this.domain_restriction_modeField;
            }
            set
            {
                this.domain_restriction_modeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool domain_restriction_modeSpecified
        {
            get
            {
                return this.domain_restriction_modeFieldSpecified;
            }
            set
            {
                this.domain_restriction_modeFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("domain_name")]
        public string[] domain_name
        {
            get
            {
                return this.domain_nameField;
            }
            set
            {
                this.domain_nameField = value;
            }
        }

        public SSL_ENCRYPTION_TYPE smtps_protocol_mode
        {
            get
            {
                return this.smtps_protocol_modeField;
            }
            set
            {
                this.smtps_protocol_modeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool smtps_protocol_modeSpecified
        {
            get
            {
                return this.smtps_protocol_modeFieldSpecified;
            }
            set
            {
                this.smtps_protocol_modeFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute()]
        public SERVER_CERTIFICATE_VALIDATION_SETTING_ENTRY certificate_validation_setting
        {
            get
            {
                return this.certificate_validation_settingField;
            }
            set
            {
                this.certificate_validation_settingField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public class POP3_USER_ENTRY
    {

        private ON_OFF_TYPE enable_modeField;

        private bool enable_modeFieldSpecified;

        private string mail_addressField;

        private string server_nameField;

        private int port_numberField;

        private bool port_numberFieldSpecified;

        private int timeoutField;

        private bool timeoutFieldSpecified;

        private string user_nameField;

        private string passwordField;

        private ON_OFF_TYPE apop_modeField;

        private bool apop_modeFieldSpecified;

        private ON_OFF_TYPE delete_email_after_retrievalField;

        private bool delete_email_after_retrievalFieldSpecified;

        private int email_size_limitField;

        private bool email_size_limitFieldSpecified;

        private ON_OFF_TYPE cover_page_modeField;

        private bool cover_page_modeFieldSpecified;

        private SSL_ENCRYPTION_TYPE pops_protocol_modeField;

        private bool pops_protocol_modeFieldSpecified;

        private POP3_PROXY_AUTHENTICATION_SETTING_ENTRY proxy_authentication_settingField;

        public ON_OFF_TYPE enable_mode
        {
            get
            {
                return this.enable_modeField;
            }
            set
            {
                this.enable_modeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool enable_modeSpecified
        {
            get
            {
                return this.enable_modeFieldSpecified;
            }
            set
            {
                this.enable_modeFieldSpecified = value;
            }
        }

        public string mail_address
        {
            get
            {
                return this.mail_addressField;
            }
            set
            {
                this.mail_addressField = value;
            }
        }

        public string server_name
        {
            get
            {
                return this.server_nameField;
            }
            set
            {
                this.server_nameField = value;
            }
        }

        public int port_number
        {
            get
            {
                return this.port_numberField;
            }
            set
            {
                this.port_numberField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool port_numberSpecified
        {
            get
            {
                return this.port_numberFieldSpecified;
            }
            set
            {
                this.port_numberFieldSpecified = value;
            }
        }

        public int timeout
        {
            get
            {
                return this.timeoutField;
            }
            set
            {
                this.timeoutField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool timeoutSpecified
        {
            get
            {
                return this.timeoutFieldSpecified;
            }
            set
            {
                this.timeoutFieldSpecified = value;
            }
        }

        public string user_name
        {
            get
            {
                return this.user_nameField;
            }
            set
            {
                this.user_nameField = value;
            }
        }

        public string password
        {
            get
            {
                return this.passwordField;
            }
            set
            {
                this.passwordField = value;
            }
        }

        public ON_OFF_TYPE apop_mode
        {
            get
            {
                return this.apop_modeField;
            }
            set
            {
                this.apop_modeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool apop_modeSpecified
        {
            get
            {
                return this.apop_modeFieldSpecified;
            }
            set
            {
                this.apop_modeFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("delete_e-mail_after_retrieval")]
        public ON_OFF_TYPE delete_email_after_retrieval
        {
            get
            {
                return this.delete_email_after_retrievalField;
            }
            set
            {
                this.delete_email_after_retrievalField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool delete_email_after_retrievalSpecified
        {
            get
            {
                return this.delete_email_after_retrievalFieldSpecified;
            }
            set
            {
                this.delete_email_after_retrievalFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("e-mail_size_limit")]
        public int email_size_limit
        {
            get
            {
                return this.email_size_limitField;
            }
            set
            {
                this.email_size_limitField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool email_size_limitSpecified
        {
            get
            {
                return this.email_size_limitFieldSpecified;
            }
            set
            {
                this.email_size_limitFieldSpecified = value;
            }
        }

        public ON_OFF_TYPE cover_page_mode
        {
            get
            {
                return this.cover_page_modeField;
            }
            set
            {
                this.cover_page_modeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool cover_page_modeSpecified
        {
            get
            {
                return this.cover_page_modeFieldSpecified;
            }
            set
            {
                this.cover_page_modeFieldSpecified = value;
            }
        }

        public SSL_ENCRYPTION_TYPE pops_protocol_mode
        {
            get
            {
                return this.pops_protocol_modeField;
            }
            set
            {
                this.pops_protocol_modeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool pops_protocol_modeSpecified
        {
            get
            {
                return this.pops_protocol_modeFieldSpecified;
            }
            set
            {
                this.pops_protocol_modeFieldSpecified = value;
            }
        }

        public POP3_PROXY_AUTHENTICATION_SETTING_ENTRY proxy_authentication_setting
        {
            get
            {
                return this.proxy_authentication_settingField;
            }
            set
            {
                this.proxy_authentication_settingField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public class O_AUTH2_PREFERENCE_SETTING_ENTRY
    {

        private string authorization_endpointField;

        [System.Xml.Serialization.XmlElementAttribute(Order = 0)]
        public string authorization_endpoint
        {
            get
            {
                return this.authorization_endpointField;
            }
            set
            {
                this.authorization_endpointField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public class POP3_PROXY_AUTHENTICATION_SETTING_ENTRY
    {

        private POP3_PROXY_AUTHENTICATION_SETTING_TYPE modeField;

        private bool modeFieldSpecified;

        private string user_nameField;

        private string passwordField;

        [System.Xml.Serialization.XmlElementAttribute(Order = 0)]
        public POP3_PROXY_AUTHENTICATION_SETTING_TYPE mode
        {
            get
            {
                return this.modeField;
            }
            set
            {
                this.modeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool modeSpecified
        {
            get
            {
                return this.modeFieldSpecified;
            }
            set
            {
                this.modeFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 1)]
        public string user_name
        {
            get
            {
                return this.user_nameField;
            }
            set
            {
                this.user_nameField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 2)]
        public string password
        {
            get
            {
                return this.passwordField;
            }
            set
            {
                this.passwordField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public class POP3_ENTRY
    {

        private ON_OFF_TYPE protocol_modeField;

        private bool protocol_modeFieldSpecified;

        private int intervalField;

        private bool intervalFieldSpecified;

        private EMAIL_DOMAIN_RESTRICTION_TYPE domain_restriction_modeField;

        private bool domain_restriction_modeFieldSpecified;

        private string[] domain_nameField;

        private SERVER_CERTIFICATE_VALIDATION_SETTING_ENTRY[] certificate_validation_settingField;

        public ON_OFF_TYPE protocol_mode
        {
            get
            {
                return this.protocol_modeField;
            }
            set
            {
                this.protocol_modeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool protocol_modeSpecified
        {
            get
            {
                return this.protocol_modeFieldSpecified;
            }
            set
            {
                this.protocol_modeFieldSpecified = value;
            }
        }

        public int interval
        {
            get
            {
                return this.intervalField;
            }
            set
            {
                this.intervalField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool intervalSpecified
        {
            get
            {
                return this.intervalFieldSpecified;
            }
            set
            {
                this.intervalFieldSpecified = value;
            }
        }

        public EMAIL_DOMAIN_RESTRICTION_TYPE domain_restriction_mode
        {
            get
            {
                return this.domain_restriction_modeField;
            }
            set
            {
                this.domain_restriction_modeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool domain_restriction_modeSpecified
        {
            get
            {
                return this.domain_restriction_modeFieldSpecified;
            }
            set
            {
                this.domain_restriction_modeFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("domain_name")]
        public string[] domain_name
        {
            get
            {
                return this.domain_nameField;
            }
            set
            {
                this.domain_nameField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("certificate_validation_setting")]
        public SERVER_CERTIFICATE_VALIDATION_SETTING_ENTRY[] certificate_validation_setting
        {
            get
            {
                return this.certificate_validation_settingField;
            }
            set
            {
                this.certificate_validation_settingField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public class APPLETALK_ENTRY
    {

        private ON_OFF_TYPE protocol_modeField;

        private bool protocol_modeFieldSpecified;

        private string printer_nameField;

        private string zone_nameField;

        public ON_OFF_TYPE protocol_mode
        {
            get
            {
                return this.protocol_modeField;
            }
            set
            {
                this.protocol_modeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool protocol_modeSpecified
        {
            get
            {
                return this.protocol_modeFieldSpecified;
            }
            set
            {
                this.protocol_modeFieldSpecified = value;
            }
        }

        public string printer_name
        {
            get
            {
                return this.printer_nameField;
            }
            set
            {
                this.printer_nameField = value;
            }
        }

        public string zone_name
        {
            get
            {
                return this.zone_nameField;
            }
            set
            {
                this.zone_nameField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public class IPPS_ENTRY
    {

        private ON_OFF_TYPE protocol_modeField;

        private bool protocol_modeFieldSpecified;

        private int port_numberField;

        private bool port_numberFieldSpecified;

        public ON_OFF_TYPE protocol_mode
        {
            get
            {
                return this.protocol_modeField;
            }
            set
            {
                this.protocol_modeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool protocol_modeSpecified
        {
            get
            {
                return this.protocol_modeFieldSpecified;
            }
            set
            {
                this.protocol_modeFieldSpecified = value;
            }
        }

        public int port_number
        {
            get
            {
                return this.port_numberField;
            }
            set
            {
                this.port_numberField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool port_numberSpecified
        {
            get
            {
                return this.port_numberFieldSpecified;
            }
            set
            {
                this.port_numberFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public class IPP_ENTRY
    {

        private ON_OFF_TYPE protocol_modeField;

        private bool protocol_modeFieldSpecified;

        private int port_numberField;

        private bool port_numberFieldSpecified;

        private AVAILABLE_NETWORK_TYPE[] available_networkField;

        public ON_OFF_TYPE protocol_mode
        {
            get
            {
                return this.protocol_modeField;
            }
            set
            {
                this.protocol_modeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool protocol_modeSpecified
        {
            get
            {
                return this.protocol_modeFieldSpecified;
            }
            set
            {
                this.protocol_modeFieldSpecified = value;
            }
        }

        public int port_number
        {
            get
            {
                return this.port_numberField;
            }
            set
            {
                this.port_numberField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool port_numberSpecified
        {
            get
            {
                return this.port_numberFieldSpecified;
            }
            set
            {
                this.port_numberFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("available_network")]
        public AVAILABLE_NETWORK_TYPE[] available_network
        {
            get
            {
                return this.available_networkField;
            }
            set
            {
                this.available_networkField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public class LOGICAL_PRINTER_ENTRY
    {

        private int port_numberField;

        private bool port_numberFieldSpecified;

        private ON_OFF_TYPE bi_directional_printing_modeField;

        private bool bi_directional_printing_modeFieldSpecified;

        private string start_of_job_stringField;

        private string end_of_job_stringField;
        public int port_number
        {
            get
            {
                return this.port_numberField;
            }
            set
            {
                this.port_numberField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool port_numberSpecified
        {
            get
            {
                return this.port_numberFieldSpecified;
            }
            set
            {
                this.port_numberFieldSpecified = value;
            }
        }
        public ON_OFF_TYPE bi_directional_printing_mode
        {
            get
            {
                return this.bi_directional_printing_modeField;
            }
            set
            {
                this.bi_directional_printing_modeField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool bi_directional_printing_modeSpecified
        {
            get
            {
                return this.bi_directional_printing_modeFieldSpecified;
            }
            set
            {
                this.bi_directional_printing_modeFieldSpecified = value;
            }
        }
        public string start_of_job_string
        {
            get
            {
                return this.start_of_job_stringField;
            }
            set
            {
                this.start_of_job_stringField = value;
            }
        }
        public string end_of_job_string
        {
            get
            {
                return this.end_of_job_stringField;
            }
            set
            {
                this.end_of_job_stringField = value;
            }
        }
    }
}
