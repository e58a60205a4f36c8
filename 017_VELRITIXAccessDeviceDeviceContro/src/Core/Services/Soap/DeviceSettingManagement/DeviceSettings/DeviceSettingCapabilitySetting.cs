namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;

[System.Serializable]
[System.CodeDom.Compiler.GeneratedCode("xsd", "4.0.30319.17929")]
[System.Diagnostics.DebuggerStepThrough]
[System.ComponentModel.DesignerCategory("code")]
[System.Xml.Serialization.XmlType(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
public class SNMP_V1_V2_CAPABILITY_ENTRY {
        private ON_OFF_TYPE_CAPABILITY_ENTRY protocol_modeField;
        
        private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY read_communityField;
        
        private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY write_communityField;
        
        private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY sys_contactField;
        
        private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY sys_nameField;
        
        private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY sys_locationField;
        
        private ON_OFF_TYPE_CAPABILITY_ENTRY hp_web_jetadmin_compatibilityField;
        
        private ON_OFF_TYPE_CAPABILITY_ENTRY authentication_trapsField;
        
        private SNMP_TRAP_RECIPIENT_CAPABILITY_ENTRY trap_recipientField;
        
        public ON_OFF_TYPE_CAPABILITY_ENTRY protocol_mode {
            get {
                return this.protocol_modeField;
            }
            set {
                this.protocol_modeField = value;
            }
        }
        
        public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY read_community {
            get {
                return this.read_communityField;
            }
            set {
                this.read_communityField = value;
            }
        }
        
        public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY write_community {
            get {
                return this.write_communityField;
            }
            set {
                this.write_communityField = value;
            }
        }
        
        public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY sys_contact {
            get {
                return this.sys_contactField;
            }
            set {
                this.sys_contactField = value;
            }
        }
        
        public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY sys_name {
            get {
                return this.sys_nameField;
            }
            set {
                this.sys_nameField = value;
            }
        }
        
        public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY sys_location {
            get {
                return this.sys_locationField;
            }
            set {
                this.sys_locationField = value;
            }
        }
        
        public ON_OFF_TYPE_CAPABILITY_ENTRY hp_web_jetadmin_compatibility {
            get {
                return this.hp_web_jetadmin_compatibilityField;
            }
            set {
                this.hp_web_jetadmin_compatibilityField = value;
            }
        }
        
        public ON_OFF_TYPE_CAPABILITY_ENTRY authentication_traps {
            get {
                return this.authentication_trapsField;
            }
            set {
                this.authentication_trapsField = value;
            }
        }
        
        public SNMP_TRAP_RECIPIENT_CAPABILITY_ENTRY trap_recipient {
            get {
                return this.trap_recipientField;
            }
            set {
                this.trap_recipientField = value;
            }
        }
}

[System.Serializable]
[System.CodeDom.Compiler.GeneratedCode("xsd", "4.0.30319.17929")]
[System.Diagnostics.DebuggerStepThrough]
[System.ComponentModel.DesignerCategory("code")]
[System.Xml.Serialization.XmlType(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
public class SNTP_CAPABILITY_ENTRY {
        
        private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY server_nameField;
        
        public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY server_name {
            get {
                return this.server_nameField;
            }
            set {
                this.server_nameField = value;
            }
        }
}

[System.Serializable]
[System.CodeDom.Compiler.GeneratedCode("xsd", "4.0.30319.17929")]
[System.Diagnostics.DebuggerStepThrough]
[System.ComponentModel.DesignerCategory("code")]
[System.Xml.Serialization.XmlType(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
public class MULTI_LDAP_SERVER_SETTING_CAPABILITY_ENTRY {
        private ON_OFF_TYPE_CAPABILITY_ENTRY enableField;
        
        private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY address_book_nameField;
        
        private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY server_nameField;
        
        private VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY port_numberField;
        
        private VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY search_timeoutField;
        
        private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY user_nameField;
        
        private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY passwordField;
        
        private VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY max_search_resultField;
        
        private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY search_baseField;
        
        private LDAP_ENCRYPTION_TYPE_CAPABILITY_ENTRY ldaps_protocol_modeField;
        
        private LDAP_DISPLAY_MODE_TYPE_CAPABILITY_ENTRY display_modeField;
        
        private LDAP_AUTHENTICATION_MODE_TYPE_CAPABILITY_ENTRY authentication_modeField;
        
        private int max_occurrenceField;
        
        public ON_OFF_TYPE_CAPABILITY_ENTRY enable {
            get {
                return this.enableField;
            }
            set {
                this.enableField = value;
            }
        }
        
        public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY address_book_name {
            get {
                return this.address_book_nameField;
            }
            set {
                this.address_book_nameField = value;
            }
        }
        
        public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY server_name {
            get {
                return this.server_nameField;
            }
            set {
                this.server_nameField = value;
            }
        }
        
        public VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY port_number {
            get {
                return this.port_numberField;
            }
            set {
                this.port_numberField = value;
            }
        }
        
        public VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY search_timeout {
            get {
                return this.search_timeoutField;
            }
            set {
                this.search_timeoutField = value;
            }
        }
        
        public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY user_name {
            get {
                return this.user_nameField;
            }
            set {
                this.user_nameField = value;
            }
        }
        
        public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
            }
        }
        
        public VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY max_search_result {
            get {
                return this.max_search_resultField;
            }
            set {
                this.max_search_resultField = value;
            }
        }
        
        public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY search_base {
            get {
                return this.search_baseField;
            }
            set {
                this.search_baseField = value;
            }
        }
        
        public LDAP_ENCRYPTION_TYPE_CAPABILITY_ENTRY ldaps_protocol_mode {
            get {
                return this.ldaps_protocol_modeField;
            }
            set {
                this.ldaps_protocol_modeField = value;
            }
        }
        
        public LDAP_DISPLAY_MODE_TYPE_CAPABILITY_ENTRY display_mode {
            get {
                return this.display_modeField;
            }
            set {
                this.display_modeField = value;
            }
        }
        
        public LDAP_AUTHENTICATION_MODE_TYPE_CAPABILITY_ENTRY authentication_mode {
            get {
                return this.authentication_modeField;
            }
            set {
                this.authentication_modeField = value;
            }
        }
        
        public int max_occurrence {
            get {
                return this.max_occurrenceField;
            }
            set {
                this.max_occurrenceField = value;
            }
        }
}

[System.Serializable]
[System.CodeDom.Compiler.GeneratedCode("xsd", "4.0.30319.17929")]
[System.Diagnostics.DebuggerStepThrough]
[System.ComponentModel.DesignerCategory("code")]
[System.Xml.Serialization.XmlType(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
public class LDAP_CAPABILITY_ENTRY {
        private ON_OFF_TYPE_CAPABILITY_ENTRY protocol_modeField;
        
        private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY server_nameField;
        
        private VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY port_numberField;
        
        private VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY seach_timeoutField;
        
        private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY user_nameField;
        
        private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY passwordField;
        
        private VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY max_seach_resultField;
        
        private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY seach_baseField;
        
        private LDAP_ENCRYPTION_TYPE_CAPABILITY_ENTRY ldaps_protocol_modeField;
        
        private LDAP_DISPLAY_MODE_TYPE_CAPABILITY_ENTRY display_modeField;
        
        private LDAP_AUTHENTICATION_MODE_TYPE_CAPABILITY_ENTRY authentication_modeField;
        
        private MULTI_LDAP_SERVER_SETTING_CAPABILITY_ENTRY multi_ldap_server_settingField;
        
        private SERVER_CERTIFICATE_VALIDATION_SETTING_CAPABILITY_ENTRY certificate_validation_settingField;
        
        public ON_OFF_TYPE_CAPABILITY_ENTRY protocol_mode {
            get {
                return this.protocol_modeField;
            }
            set {
                this.protocol_modeField = value;
            }
        }
        
        public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY server_name {
            get {
                return this.server_nameField;
            }
            set {
                this.server_nameField = value;
            }
        }
        
        public VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY port_number {
            get {
                return this.port_numberField;
            }
            set {
                this.port_numberField = value;
            }
        }
        
        public VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY seach_timeout {
            get {
                return this.seach_timeoutField;
            }
            set {
                this.seach_timeoutField = value;
            }
        }
        
        public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY user_name {
            get {
                return this.user_nameField;
            }
            set {
                this.user_nameField = value;
            }
        }
        
        public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
            }
        }
        
        public VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY max_seach_result {
            get {
                return this.max_seach_resultField;
            }
            set {
                this.max_seach_resultField = value;
            }
        }
        
        public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY seach_base {
            get {
                return this.seach_baseField;
            }
            set {
                this.seach_baseField = value;
            }
        }
        
        public LDAP_ENCRYPTION_TYPE_CAPABILITY_ENTRY ldaps_protocol_mode {
            get {
                return this.ldaps_protocol_modeField;
            }
            set {
                this.ldaps_protocol_modeField = value;
            }
        }
        
        public LDAP_DISPLAY_MODE_TYPE_CAPABILITY_ENTRY display_mode {
            get {
                return this.display_modeField;
            }
            set {
                this.display_modeField = value;
            }
        }
        
        public LDAP_AUTHENTICATION_MODE_TYPE_CAPABILITY_ENTRY authentication_mode {
            get {
                return this.authentication_modeField;
            }
            set {
                this.authentication_modeField = value;
            }
        }
        
        public MULTI_LDAP_SERVER_SETTING_CAPABILITY_ENTRY multi_ldap_server_setting {
            get {
                return this.multi_ldap_server_settingField;
            }
            set {
                this.multi_ldap_server_settingField = value;
            }
        }
        
        public SERVER_CERTIFICATE_VALIDATION_SETTING_CAPABILITY_ENTRY certificate_validation_setting {
            get {
                return this.certificate_validation_settingField;
            }
            set {
                this.certificate_validation_settingField = value;
            }
        }
}

[System.Serializable]
[System.CodeDom.Compiler.GeneratedCode("xsd", "4.0.30319.17929")]
[System.Diagnostics.DebuggerStepThrough]
[System.ComponentModel.DesignerCategory("code")]
[System.Xml.Serialization.XmlType(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
public class FTP_CAPABILITY_ENTRY {
        private ON_OFF_TYPE_CAPABILITY_ENTRY protocol_modeField;
        
        private VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY port_numberField;
        
        private ON_OFF_TYPE_CAPABILITY_ENTRY ssl_modeField;
        
        private SERVER_CERTIFICATE_VALIDATION_SETTING_CAPABILITY_ENTRY certificate_validation_settingField;
        
        public ON_OFF_TYPE_CAPABILITY_ENTRY protocol_mode {
            get {
                return this.protocol_modeField;
            }
            set {
                this.protocol_modeField = value;
            }
        }
        
        public VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY port_number {
            get {
                return this.port_numberField;
            }
            set {
                this.port_numberField = value;
            }
        }
        
        public ON_OFF_TYPE_CAPABILITY_ENTRY ssl_mode {
            get {
                return this.ssl_modeField;
            }
            set {
                this.ssl_modeField = value;
            }
        }
        
        public SERVER_CERTIFICATE_VALIDATION_SETTING_CAPABILITY_ENTRY certificate_validation_setting {
            get {
                return this.certificate_validation_settingField;
            }
            set {
                this.certificate_validation_settingField = value;
            }
        }
}

[System.Serializable]
[System.CodeDom.Compiler.GeneratedCode("xsd", "4.0.30319.17929")]
[System.Diagnostics.DebuggerStepThrough]
[System.ComponentModel.DesignerCategory("code")]
[System.Xml.Serialization.XmlType(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
public class SMB_CAPABILITY_ENTRY {
        
        private ON_OFF_TYPE_CAPABILITY_ENTRY protocol_modeField;
        
        private VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY port_numberField;
        
        public ON_OFF_TYPE_CAPABILITY_ENTRY protocol_mode {
            get {
                return this.protocol_modeField;
            }
            set {
                this.protocol_modeField = value;
            }
        }
        
        public VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY port_number {
            get {
                return this.port_numberField;
            }
            set {
                this.port_numberField = value;
            }
        }
}

[System.Serializable]
[System.CodeDom.Compiler.GeneratedCode("xsd", "4.0.30319.17929")]
[System.Diagnostics.DebuggerStepThrough]
[System.ComponentModel.DesignerCategory("code")]
[System.Xml.Serialization.XmlType(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
public class EMAIL_SELECT_INFORMATION_TYPE_CAPABILITY_ENTRY {
        
        private EMAIL_SELECT_INFORMATION_TYPE[] email_select_informationField;
        
        private READ_WRITE_TYPE read_writeField;
        
        [System.Xml.Serialization.XmlElement("email_select_information")]
        public EMAIL_SELECT_INFORMATION_TYPE[] email_select_information {
            get {
                return this.email_select_informationField;
            }
            set {
                this.email_select_informationField = value;
            }
        }
        
        public READ_WRITE_TYPE read_write {
            get {
                return this.read_writeField;
            }
            set {
                this.read_writeField = value;
            }
        }
}

[System.Serializable]
[System.CodeDom.Compiler.GeneratedCode("xsd", "4.0.30319.17929")]
[System.Diagnostics.DebuggerStepThrough]
[System.ComponentModel.DesignerCategory("code")]
[System.Xml.Serialization.XmlType(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
public class EMAIL_CAPABILITY_ENTRY {
        private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY subjectField;
        
        private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY bodyField;
        
        private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY body2Field;
        
        private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY body3Field;
        
        private EMAIL_SELECT_INFORMATION_TYPE_CAPABILITY_ENTRY information_selectField;
        
        public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY subject {
            get {
                return this.subjectField;
            }
            set {
                this.subjectField = value;
            }
        }
        
        public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY body {
            get {
                return this.bodyField;
            }
            set {
                this.bodyField = value;
            }
        }
        
        public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY body2 {
            get {
                return this.body2Field;
            }
            set {
                this.body2Field = value;
            }
        }
        
        public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY body3 {
            get {
                return this.body3Field;
            }
            set {
                this.body3Field = value;
            }
        }
        
        public EMAIL_SELECT_INFORMATION_TYPE_CAPABILITY_ENTRY information_select {
            get {
                return this.information_selectField;
            }
            set {
                this.information_selectField = value;
            }
        }
}

[System.Serializable]
[System.CodeDom.Compiler.GeneratedCode("xsd", "4.0.30319.17929")]
[System.Diagnostics.DebuggerStepThrough]
[System.ComponentModel.DesignerCategory("code")]
[System.Xml.Serialization.XmlType(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
public class SMTP_MESSAGE_SETTING_CAPABILITY_ENTRY {
        
        private VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY mail_size_limitField;
        
        private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY sender_addressField;
        
        private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY signatureField;
        
        public VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY mail_size_limit {
            get {
                return this.mail_size_limitField;
            }
            set {
                this.mail_size_limitField = value;
            }
        }
        
        public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY sender_address {
            get {
                return this.sender_addressField;
            }
            set {
                this.sender_addressField = value;
            }
        }
        
        public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY signature {
            get {
                return this.signatureField;
            }
            set {
                this.signatureField = value;
            }
        }
}

[System.Serializable]
[System.CodeDom.Compiler.GeneratedCode("xsd", "4.0.30319.17929")]
[System.Diagnostics.DebuggerStepThrough]
[System.ComponentModel.DesignerCategory("code")]
[System.Xml.Serialization.XmlType(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
public class SMTP_AUTHENTICATE_AS_TYPE_CAPABILITY_ENTRY {
        
        private SMTP_AUTHENTICATE_AS_TYPE[] smtp_authenticate_asField;
        
        private READ_WRITE_TYPE read_writeField;
        
        [System.Xml.Serialization.XmlElement("smtp_authenticate_as")]
        public SMTP_AUTHENTICATE_AS_TYPE[] smtp_authenticate_as {
            get {
                return this.smtp_authenticate_asField;
            }
            set {
                this.smtp_authenticate_asField = value;
            }
        }
        
        public READ_WRITE_TYPE read_write {
            get {
                return this.read_writeField;
            }
            set {
                this.read_writeField = value;
            }
        }
}

[System.Serializable]
[System.CodeDom.Compiler.GeneratedCode("xsd", "4.0.30319.17929")]
[System.Diagnostics.DebuggerStepThrough]
[System.ComponentModel.DesignerCategory("code")]
[System.Xml.Serialization.XmlType(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
public class SMTP_AUTHENTICATION_PROTOCOL_TYPE_CAPABILITY_ENTRY {
        
        private SMTP_AUTHENTICATION_PROTOCOL_TYPE[] smtp_authentication_protocolField;
        
        private READ_WRITE_TYPE read_writeField;
        
        [System.Xml.Serialization.XmlElement("smtp_authentication_protocol")]
        public SMTP_AUTHENTICATION_PROTOCOL_TYPE[] smtp_authentication_protocol {
            get {
                return this.smtp_authentication_protocolField;
            }
            set {
                this.smtp_authentication_protocolField = value;
            }
        }
        
        public READ_WRITE_TYPE read_write {
            get {
                return this.read_writeField;
            }
            set {
                this.read_writeField = value;
            }
        }
}

[System.Serializable]
[System.CodeDom.Compiler.GeneratedCode("xsd", "4.0.30319.17929")]
[System.Diagnostics.DebuggerStepThrough]
[System.ComponentModel.DesignerCategory("code")]
[System.Xml.Serialization.XmlType(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
public class SMTP_CAPABILITY_ENTRY {
        private ON_OFF_TYPE_CAPABILITY_ENTRY protocol_modeField;
        
        private VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY smtp_port_numberField;
        
        private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY smtp_server_nameField;
        
        private VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY smtp_server_timeoutField;
        
        private SMTP_AUTHENTICATION_PROTOCOL_TYPE_CAPABILITY_ENTRY authentication_protocolField;
        
        private SMTP_AUTHENTICATE_AS_TYPE_CAPABILITY_ENTRY authenticate_asField;
        
        private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY login_user_nameField;
        
        private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY login_passwordField;
        
        private VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY pop_before_smtp_timeoutField;
        
        private SMTP_MESSAGE_SETTING_CAPABILITY_ENTRY send_message_settingField;
        
        private EMAIL_DOMAIN_RESTRICTION_TYPE_CAPABILITY_ENTRY domain_restriction_modeField;
        
        private OCCURRENCE_STRING_TYPE_CAPABILITY_ENTRY domain_nameField;
        
        private SSL_ENCRYPTION_TYPE_CAPABILITY_ENTRY smtps_protocol_modeField;
        
        private SERVER_CERTIFICATE_VALIDATION_SETTING_CAPABILITY_ENTRY certificate_validation_settingField;
        
        public ON_OFF_TYPE_CAPABILITY_ENTRY protocol_mode {
            get {
                return this.protocol_modeField;
            }
            set {
                this.protocol_modeField = value;
            }
        }
        
        public VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY smtp_port_number {
            get {
                return this.smtp_port_numberField;
            }
            set {
                this.smtp_port_numberField = value;
            }
        }
        
        public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY smtp_server_name {
            get {
                return this.smtp_server_nameField;
            }
            set {
                this.smtp_server_nameField = value;
            }
        }
        
        public VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY smtp_server_timeout {
            get {
                return this.smtp_server_timeoutField;
            }
            set {
                this.smtp_server_timeoutField = value;
            }
        }
        
        public SMTP_AUTHENTICATION_PROTOCOL_TYPE_CAPABILITY_ENTRY authentication_protocol {
            get {
                return this.authentication_protocolField;
            }
            set {
                this.authentication_protocolField = value;
            }
        }
        
        public SMTP_AUTHENTICATE_AS_TYPE_CAPABILITY_ENTRY authenticate_as {
            get {
                return this.authenticate_asField;
            }
            set {
                this.authenticate_asField = value;
            }
        }
        
        public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY login_user_name {
            get {
                return this.login_user_nameField;
            }
            set {
                this.login_user_nameField = value;
            }
        }
        
        public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY login_password {
            get {
                return this.login_passwordField;
            }
            set {
                this.login_passwordField = value;
            }
        }
        
        public VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY pop_before_smtp_timeout {
            get {
                return this.pop_before_smtp_timeoutField;
            }
            set {
                this.pop_before_smtp_timeoutField = value;
            }
        }
        
        public SMTP_MESSAGE_SETTING_CAPABILITY_ENTRY send_message_setting {
            get {
                return this.send_message_settingField;
            }
            set {
                this.send_message_settingField = value;
            }
        }
        
        public EMAIL_DOMAIN_RESTRICTION_TYPE_CAPABILITY_ENTRY domain_restriction_mode {
            get {
                return this.domain_restriction_modeField;
            }
            set {
                this.domain_restriction_modeField = value;
            }
        }
        
        public OCCURRENCE_STRING_TYPE_CAPABILITY_ENTRY domain_name {
            get {
                return this.domain_nameField;
            }
            set {
                this.domain_nameField = value;
            }
        }
        
        public SSL_ENCRYPTION_TYPE_CAPABILITY_ENTRY smtps_protocol_mode {
            get {
                return this.smtps_protocol_modeField;
            }
            set {
                this.smtps_protocol_modeField = value;
            }
        }
        
        public SERVER_CERTIFICATE_VALIDATION_SETTING_CAPABILITY_ENTRY certificate_validation_setting {
            get {
                return this.certificate_validation_settingField;
            }
            set {
                this.certificate_validation_settingField = value;
            }
        }
}

[System.Serializable]
[System.CodeDom.Compiler.GeneratedCode("xsd", "4.0.30319.17929")]
[System.Diagnostics.DebuggerStepThrough]
[System.ComponentModel.DesignerCategory("code")]
[System.Xml.Serialization.XmlType(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
public class EMAIL_DOMAIN_RESTRICTION_TYPE_CAPABILITY_ENTRY {
        private EMAIL_DOMAIN_RESTRICTION_TYPE[] email_domain_restrictionField;
        
        private READ_WRITE_TYPE read_writeField;
        
        [System.Xml.Serialization.XmlElement("email_domain_restriction")]
        public EMAIL_DOMAIN_RESTRICTION_TYPE[] email_domain_restriction {
            get {
                return this.email_domain_restrictionField;
            }
            set {
                this.email_domain_restrictionField = value;
            }
        }
        
        public READ_WRITE_TYPE read_write {
            get {
                return this.read_writeField;
            }
            set {
                this.read_writeField = value;
            }
        }
}

[System.Serializable]
[System.CodeDom.Compiler.GeneratedCode("xsd", "4.0.30319.17929")]
[System.Diagnostics.DebuggerStepThrough]
[System.ComponentModel.DesignerCategory("code")]
[System.Xml.Serialization.XmlType(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
public class SSL_ENCRYPTION_TYPE_CAPABILITY_ENTRY {
        
        private SSL_ENCRYPTION_TYPE[] ssl_encryptionField;
        
        private READ_WRITE_TYPE read_writeField;
        
        [System.Xml.Serialization.XmlElement("ssl_encryption")]
        public SSL_ENCRYPTION_TYPE[] ssl_encryption {
            get {
                return this.ssl_encryptionField;
            }
            set {
                this.ssl_encryptionField = value;
            }
        }
        
        public READ_WRITE_TYPE read_write {
            get {
                return this.read_writeField;
            }
            set {
                this.read_writeField = value;
            }
        }
}

[System.Serializable]
[System.CodeDom.Compiler.GeneratedCode("svcutil", "3.0.4506.2152")]
[System.Diagnostics.DebuggerStepThrough]
[System.ComponentModel.DesignerCategory("code")]
[System.Xml.Serialization.XmlType(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
public class PERMIT_PROHIBIT_TYPE_CAPABILITY_ENTRY {
        private PERMIT_PROHIBIT_TYPE[] permit_prohibitField;
        
        private READ_WRITE_TYPE read_writeField;
        
        [System.Xml.Serialization.XmlElement("permit_prohibit", Order=0)]
        public PERMIT_PROHIBIT_TYPE[] permit_prohibit {
            get {
                return this.permit_prohibitField;
            }
            set {
                this.permit_prohibitField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElement(Order=1)]
        public READ_WRITE_TYPE read_write {
            get {
                return this.read_writeField;
            }
            set {
                this.read_writeField = value;
            }
        }
}

[System.Serializable]
[System.CodeDom.Compiler.GeneratedCode("xsd", "4.0.30319.17929")]
[System.Diagnostics.DebuggerStepThrough]
[System.ComponentModel.DesignerCategory("code")]
[System.Xml.Serialization.XmlType(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
public class POP3_USER_CAPABILITY_ENTRY {
        
        private ON_OFF_TYPE_CAPABILITY_ENTRY enable_modeField;
        
        private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY mail_addressField;
        
        private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY server_nameField;
        
        private VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY port_numberField;
        
        private VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY timeoutField;
        
        private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY user_nameField;
        
        private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY passwordField;
        
        private ON_OFF_TYPE_CAPABILITY_ENTRY apop_modeField;
        
        private ON_OFF_TYPE_CAPABILITY_ENTRY delete_email_after_retrievalField;
        
        private VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY email_size_limitField;
        
        private ON_OFF_TYPE_CAPABILITY_ENTRY cover_page_modeField;
        
        private SSL_ENCRYPTION_TYPE_CAPABILITY_ENTRY pops_protocol_modeField;
        
        private int max_occurrenceField;
        
        public ON_OFF_TYPE_CAPABILITY_ENTRY enable_mode {
            get {
                return this.enable_modeField;
            }
            set {
                this.enable_modeField = value;
            }
        }
        
        public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY mail_address {
            get {
                return this.mail_addressField;
            }
            set {
                this.mail_addressField = value;
            }
        }
        
        public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY server_name {
            get {
                return this.server_nameField;
            }
            set {
                this.server_nameField = value;
            }
        }
        
        public VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY port_number {
            get {
                return this.port_numberField;
            }
            set {
                this.port_numberField = value;
            }
        }
        
        public VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY timeout {
            get {
                return this.timeoutField;
            }
            set {
                this.timeoutField = value;
            }
        }
        
        public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY user_name {
            get {
                return this.user_nameField;
            }
            set {
                this.user_nameField = value;
            }
        }
        
        public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
            }
        }
        
        public ON_OFF_TYPE_CAPABILITY_ENTRY apop_mode {
            get {
                return this.apop_modeField;
            }
            set {
                this.apop_modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElement("delete_e-mail_after_retrieval")]
        public ON_OFF_TYPE_CAPABILITY_ENTRY delete_email_after_retrieval {
            get {
                return this.delete_email_after_retrievalField;
            }
            set {
                this.delete_email_after_retrievalField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElement("e-mail_size_limit")]
        public VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY email_size_limit {
            get {
                return this.email_size_limitField;
            }
            set {
                this.email_size_limitField = value;
            }
        }
        
        public ON_OFF_TYPE_CAPABILITY_ENTRY cover_page_mode {
            get {
                return this.cover_page_modeField;
            }
            set {
                this.cover_page_modeField = value;
            }
        }
        
        public SSL_ENCRYPTION_TYPE_CAPABILITY_ENTRY pops_protocol_mode {
            get {
                return this.pops_protocol_modeField;
            }
            set {
                this.pops_protocol_modeField = value;
            }
        }
        
        public int max_occurrence {
            get {
                return this.max_occurrenceField;
            }
            set {
                this.max_occurrenceField = value;
            }
        }
}
