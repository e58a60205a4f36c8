namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceMaintance {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/information/maintenance")]
    public class POP3_USER_ENTRY {
        
        private string server_nameField;
        
        private int port_numberField;
        
        private bool port_numberFieldSpecified;
        
        private int timeoutField;
        
        private bool timeoutFieldSpecified;
        
        private string user_nameField;
        
        private string passwordField;
        
        private ON_OFF_TYPE apop_modeField;
        
        private bool apop_modeFieldSpecified;
        
        private SSL_ENCRYPTION_TYPE pops_protocol_modeField;
        
        private bool pops_protocol_modeFieldSpecified;
        
        /// <remarks/>
        public string server_name {
            get {
                return this.server_nameField;
            }
            set {
                this.server_nameField = value;
            }
        }
        
        /// <remarks/>
        public int port_number {
            get {
                return this.port_numberField;
            }
            set {
                this.port_numberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool port_numberSpecified {
            get {
                return this.port_numberFieldSpecified;
            }
            set {
                this.port_numberFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int timeout {
            get {
                return this.timeoutField;
            }
            set {
                this.timeoutField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool timeoutSpecified {
            get {
                return this.timeoutFieldSpecified;
            }
            set {
                this.timeoutFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public string user_name {
            get {
                return this.user_nameField;
            }
            set {
                this.user_nameField = value;
            }
        }
        
        /// <remarks/>
        public string password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
            }
        }
        
        /// <remarks/>
        public ON_OFF_TYPE apop_mode {
            get {
                return this.apop_modeField;
            }
            set {
                this.apop_modeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool apop_modeSpecified {
            get {
                return this.apop_modeFieldSpecified;
            }
            set {
                this.apop_modeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public SSL_ENCRYPTION_TYPE pops_protocol_mode {
            get {
                return this.pops_protocol_modeField;
            }
            set {
                this.pops_protocol_modeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool pops_protocol_modeSpecified {
            get {
                return this.pops_protocol_modeFieldSpecified;
            }
            set {
                this.pops_protocol_modeFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/information/maintenance")]
    public class SMTP_ENTRY {
        
        private ON_OFF_TYPE protocol_modeField;
        
        private bool protocol_modeFieldSpecified;
        
        private int smtp_port_numberField;
        
        private bool smtp_port_numberFieldSpecified;
        
        private string smtp_server_nameField;
        
        private int smtp_server_timeoutField;
        
        private bool smtp_server_timeoutFieldSpecified;
        
        private SMTP_AUTHENTICATION_PROTOCOL_TYPE authentication_protocolField;
        
        private bool authentication_protocolFieldSpecified;
        
        private string login_user_nameField;
        
        private string login_passwordField;
        
        private int pop_before_smtp_timeoutField;
        
        private bool pop_before_smtp_timeoutFieldSpecified;
        
        private SSL_ENCRYPTION_TYPE smtps_protocol_modeField;
        
        private bool smtps_protocol_modeFieldSpecified;
        
        private string sender_addressField;
        
        /// <remarks/>
        public ON_OFF_TYPE protocol_mode {
            get {
                return this.protocol_modeField;
            }
            set {
                this.protocol_modeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool protocol_modeSpecified {
            get {
                return this.protocol_modeFieldSpecified;
            }
            set {
                this.protocol_modeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int smtp_port_number {
            get {
                return this.smtp_port_numberField;
            }
            set {
                this.smtp_port_numberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool smtp_port_numberSpecified {
            get {
                return this.smtp_port_numberFieldSpecified;
            }
            set {
                this.smtp_port_numberFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public string smtp_server_name {
            get {
                return this.smtp_server_nameField;
            }
            set {
                this.smtp_server_nameField = value;
            }
        }
        
        /// <remarks/>
        public int smtp_server_timeout {
            get {
                return this.smtp_server_timeoutField;
            }
            set {
                this.smtp_server_timeoutField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool smtp_server_timeoutSpecified {
            get {
                return this.smtp_server_timeoutFieldSpecified;
            }
            set {
                this.smtp_server_timeoutFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public SMTP_AUTHENTICATION_PROTOCOL_TYPE authentication_protocol {
            get {
                return this.authentication_protocolField;
            }
            set {
                this.authentication_protocolField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool authentication_protocolSpecified {
            get {
                return this.authentication_protocolFieldSpecified;
            }
            set {
                this.authentication_protocolFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public string login_user_name {
            get {
                return this.login_user_nameField;
            }
            set {
                this.login_user_nameField = value;
            }
        }
        
        /// <remarks/>
        public string login_password {
            get {
                return this.login_passwordField;
            }
            set {
                this.login_passwordField = value;
            }
        }
        
        /// <remarks/>
        public int pop_before_smtp_timeout {
            get {
                return this.pop_before_smtp_timeoutField;
            }
            set {
                this.pop_before_smtp_timeoutField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool pop_before_smtp_timeoutSpecified {
            get {
                return this.pop_before_smtp_timeoutFieldSpecified;
            }
            set {
                this.pop_before_smtp_timeoutFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public SSL_ENCRYPTION_TYPE smtps_protocol_mode {
            get {
                return this.smtps_protocol_modeField;
            }
            set {
                this.smtps_protocol_modeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool smtps_protocol_modeSpecified {
            get {
                return this.smtps_protocol_modeFieldSpecified;
            }
            set {
                this.smtps_protocol_modeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public string sender_address {
            get {
                return this.sender_addressField;
            }
            set {
                this.sender_addressField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/information/maintenance")]
    public class MAIL_SENDING_INTERVAL_FOR_WEEK_SETTING_ENTRY {
        
        private WEEK_TYPE mail_sending_dateField;
        
        private bool mail_sending_dateFieldSpecified;
        
        private int mail_sending_timeField;
        
        private bool mail_sending_timeFieldSpecified;
        
        /// <remarks/>
        public WEEK_TYPE mail_sending_date {
            get {
                return this.mail_sending_dateField;
            }
            set {
                this.mail_sending_dateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool mail_sending_dateSpecified {
            get {
                return this.mail_sending_dateFieldSpecified;
            }
            set {
                this.mail_sending_dateFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int mail_sending_time {
            get {
                return this.mail_sending_timeField;
            }
            set {
                this.mail_sending_timeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool mail_sending_timeSpecified {
            get {
                return this.mail_sending_timeFieldSpecified;
            }
            set {
                this.mail_sending_timeFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/information/maintenance")]
    public class MONTH_SETTING_ENTRY {
        
        private ON_OFF_TYPE januaryField;
        
        private bool januaryFieldSpecified;
        
        private ON_OFF_TYPE februaryField;
        
        private bool februaryFieldSpecified;
        
        private ON_OFF_TYPE marchField;
        
        private bool marchFieldSpecified;
        
        private ON_OFF_TYPE aprilField;
        
        private bool aprilFieldSpecified;
        
        private ON_OFF_TYPE mayField;
        
        private bool mayFieldSpecified;
        
        private ON_OFF_TYPE juneField;
        
        private bool juneFieldSpecified;
        
        private ON_OFF_TYPE julyField;
        
        private bool julyFieldSpecified;
        
        private ON_OFF_TYPE augustField;
        
        private bool augustFieldSpecified;
        
        private ON_OFF_TYPE septemberField;
        
        private bool septemberFieldSpecified;
        
        private ON_OFF_TYPE octoberField;
        
        private bool octoberFieldSpecified;
        
        private ON_OFF_TYPE novemberField;
        
        private bool novemberFieldSpecified;
        
        private ON_OFF_TYPE decemberField;
        
        private bool decemberFieldSpecified;
        
        /// <remarks/>
        public ON_OFF_TYPE january {
            get {
                return this.januaryField;
            }
            set {
                this.januaryField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool januarySpecified {
            get {
                return this.januaryFieldSpecified;
            }
            set {
                this.januaryFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public ON_OFF_TYPE february {
            get {
                return this.februaryField;
            }
            set {
                this.februaryField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool februarySpecified {
            get {
                return this.februaryFieldSpecified;
            }
            set {
                this.februaryFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public ON_OFF_TYPE march {
            get {
                return this.marchField;
            }
            set {
                this.marchField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool marchSpecified {
            get {
                return this.marchFieldSpecified;
            }
            set {
                this.marchFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public ON_OFF_TYPE april {
            get {
                return this.aprilField;
            }
            set {
                this.aprilField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool aprilSpecified {
            get {
                return this.aprilFieldSpecified;
            }
            set {
                this.aprilFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public ON_OFF_TYPE may {
            get {
                return this.mayField;
            }
            set {
                this.mayField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maySpecified {
            get {
                return this.mayFieldSpecified;
            }
            set {
                this.mayFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public ON_OFF_TYPE june {
            get {
                return this.juneField;
            }
            set {
                this.juneField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool juneSpecified {
            get {
                return this.juneFieldSpecified;
            }
            set {
                this.juneFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public ON_OFF_TYPE july {
            get {
                return this.julyField;
            }
            set {
                this.julyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool julySpecified {
            get {
                return this.julyFieldSpecified;
            }
            set {
                this.julyFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public ON_OFF_TYPE august {
            get {
                return this.augustField;
            }
            set {
                this.augustField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool augustSpecified {
            get {
                return this.augustFieldSpecified;
            }
            set {
                this.augustFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public ON_OFF_TYPE september {
            get {
                return this.septemberField;
            }
            set {
                this.septemberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool septemberSpecified {
            get {
                return this.septemberFieldSpecified;
            }
            set {
                this.septemberFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public ON_OFF_TYPE october {
            get {
                return this.octoberField;
            }
            set {
                this.octoberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool octoberSpecified {
            get {
                return this.octoberFieldSpecified;
            }
            set {
                this.octoberFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public ON_OFF_TYPE november {
            get {
                return this.novemberField;
            }
            set {
                this.novemberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool novemberSpecified {
            get {
                return this.novemberFieldSpecified;
            }
            set {
                this.novemberFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public ON_OFF_TYPE december {
            get {
                return this.decemberField;
            }
            set {
                this.decemberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool decemberSpecified {
            get {
                return this.decemberFieldSpecified;
            }
            set {
                this.decemberFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/information/maintenance")]
    public class MAIL_SENDING_INTERVAL_FOR_MONTH_SETTING_ENTRY {
        
        private int mail_sending_dateField;
        
        private bool mail_sending_dateFieldSpecified;
        
        private MONTH_SETTING_ENTRY target_monthField;
        
        private int mail_sending_timeField;
        
        private bool mail_sending_timeFieldSpecified;
        
        /// <remarks/>
        public int mail_sending_date {
            get {
                return this.mail_sending_dateField;
            }
            set {
                this.mail_sending_dateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool mail_sending_dateSpecified {
            get {
                return this.mail_sending_dateFieldSpecified;
            }
            set {
                this.mail_sending_dateFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public MONTH_SETTING_ENTRY target_month {
            get {
                return this.target_monthField;
            }
            set {
                this.target_monthField = value;
            }
        }
        
        /// <remarks/>
        public int mail_sending_time {
            get {
                return this.mail_sending_timeField;
            }
            set {
                this.mail_sending_timeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool mail_sending_timeSpecified {
            get {
                return this.mail_sending_timeFieldSpecified;
            }
            set {
                this.mail_sending_timeFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/information/maintenance")]
    public class MAIL_SENDING_INTERVAL_SETTING_ENTRY {
        
        private MAIL_SENDING_INTERVAL_TYPE interval_typeField;
        
        private bool interval_typeFieldSpecified;
        
        private MAIL_SENDING_INTERVAL_FOR_MONTH_SETTING_ENTRY interval_for_monthField;
        
        private MAIL_SENDING_INTERVAL_FOR_WEEK_SETTING_ENTRY interval_for_weekField;
        
        private int interval_for_dayField;
        
        private bool interval_for_dayFieldSpecified;
        
        private int interval_for_timeField;
        
        private bool interval_for_timeFieldSpecified;
        
        /// <remarks/>
        public MAIL_SENDING_INTERVAL_TYPE interval_type {
            get {
                return this.interval_typeField;
            }
            set {
                this.interval_typeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool interval_typeSpecified {
            get {
                return this.interval_typeFieldSpecified;
            }
            set {
                this.interval_typeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public MAIL_SENDING_INTERVAL_FOR_MONTH_SETTING_ENTRY interval_for_month {
            get {
                return this.interval_for_monthField;
            }
            set {
                this.interval_for_monthField = value;
            }
        }
        
        /// <remarks/>
        public MAIL_SENDING_INTERVAL_FOR_WEEK_SETTING_ENTRY interval_for_week {
            get {
                return this.interval_for_weekField;
            }
            set {
                this.interval_for_weekField = value;
            }
        }
        
        /// <remarks/>
        public int interval_for_day {
            get {
                return this.interval_for_dayField;
            }
            set {
                this.interval_for_dayField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool interval_for_daySpecified {
            get {
                return this.interval_for_dayFieldSpecified;
            }
            set {
                this.interval_for_dayFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int interval_for_time {
            get {
                return this.interval_for_timeField;
            }
            set {
                this.interval_for_timeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool interval_for_timeSpecified {
            get {
                return this.interval_for_timeFieldSpecified;
            }
            set {
                this.interval_for_timeFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/information/maintenance")]
    public class ATTACHMENT_REPORT_ENTRY {
        
        private ON_OFF_TYPE maintenance_reportField;
        
        private bool maintenance_reportFieldSpecified;
        
        private ON_OFF_TYPE service_status_pageField;
        
        private bool service_status_pageFieldSpecified;
        
        private ON_OFF_TYPE event_logField;
        
        private bool event_logFieldSpecified;
        
        private ON_OFF_TYPE status_pageField;
        
        private bool status_pageFieldSpecified;
        
        private ON_OFF_TYPE network_status_pageField;
        
        private bool network_status_pageFieldSpecified;
        
        private ON_OFF_TYPE application_status_reportField;
        
        private bool application_status_reportFieldSpecified;
        
        private ON_OFF_TYPE setting_value_listField;
        
        private bool setting_value_listFieldSpecified;
        
        /// <remarks/>
        public ON_OFF_TYPE maintenance_report {
            get {
                return this.maintenance_reportField;
            }
            set {
                this.maintenance_reportField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maintenance_reportSpecified {
            get {
                return this.maintenance_reportFieldSpecified;
            }
            set {
                this.maintenance_reportFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public ON_OFF_TYPE service_status_page {
            get {
                return this.service_status_pageField;
            }
            set {
                this.service_status_pageField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool service_status_pageSpecified {
            get {
                return this.service_status_pageFieldSpecified;
            }
            set {
                this.service_status_pageFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public ON_OFF_TYPE event_log {
            get {
                return this.event_logField;
            }
            set {
                this.event_logField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool event_logSpecified {
            get {
                return this.event_logFieldSpecified;
            }
            set {
                this.event_logFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public ON_OFF_TYPE status_page {
            get {
                return this.status_pageField;
            }
            set {
                this.status_pageField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool status_pageSpecified {
            get {
                return this.status_pageFieldSpecified;
            }
            set {
                this.status_pageFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public ON_OFF_TYPE network_status_page {
            get {
                return this.network_status_pageField;
            }
            set {
                this.network_status_pageField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool network_status_pageSpecified {
            get {
                return this.network_status_pageFieldSpecified;
            }
            set {
                this.network_status_pageFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public ON_OFF_TYPE application_status_report {
            get {
                return this.application_status_reportField;
            }
            set {
                this.application_status_reportField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool application_status_reportSpecified {
            get {
                return this.application_status_reportFieldSpecified;
            }
            set {
                this.application_status_reportFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public ON_OFF_TYPE setting_value_list {
            get {
                return this.setting_value_listField;
            }
            set {
                this.setting_value_listField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool setting_value_listSpecified {
            get {
                return this.setting_value_listFieldSpecified;
            }
            set {
                this.setting_value_listFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/information/maintenance")]
    public class ATTACHMENT_SETTING_ENTRY {
        
        private ATTACHMENT_REPORT_ENTRY attachment_reportField;
        
        private ATTACHMENT_REPORT_FILE_FORMAT_TYPE report_file_formatField;
        
        private bool report_file_formatFieldSpecified;
        
        private ON_OFF_TYPE attachment_usb_logField;
        
        private bool attachment_usb_logFieldSpecified;
        
        /// <remarks/>
        public ATTACHMENT_REPORT_ENTRY attachment_report {
            get {
                return this.attachment_reportField;
            }
            set {
                this.attachment_reportField = value;
            }
        }
        
        /// <remarks/>
        public ATTACHMENT_REPORT_FILE_FORMAT_TYPE report_file_format {
            get {
                return this.report_file_formatField;
            }
            set {
                this.report_file_formatField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool report_file_formatSpecified {
            get {
                return this.report_file_formatFieldSpecified;
            }
            set {
                this.report_file_formatFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public ON_OFF_TYPE attachment_usb_log {
            get {
                return this.attachment_usb_logField;
            }
            set {
                this.attachment_usb_logField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool attachment_usb_logSpecified {
            get {
                return this.attachment_usb_logFieldSpecified;
            }
            set {
                this.attachment_usb_logFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/information/maintenance")]
    public class MAIL_SETTING_ENTRY {
        
        private string titleField;
        
        private string e_mail_addressField;
        
        private ATTACHMENT_SETTING_ENTRY attachment_settingsField;
        
        private MAIL_SENDING_INTERVAL_SETTING_ENTRY sending_intervalField;
        
        private ON_OFF_TYPE sending_service_call_InformationField;
        
        private bool sending_service_call_InformationFieldSpecified;
        
        /// <remarks/>
        public string title {
            get {
                return this.titleField;
            }
            set {
                this.titleField = value;
            }
        }
        
        /// <remarks/>
        public string e_mail_address {
            get {
                return this.e_mail_addressField;
            }
            set {
                this.e_mail_addressField = value;
            }
        }
        
        /// <remarks/>
        public ATTACHMENT_SETTING_ENTRY attachment_settings {
            get {
                return this.attachment_settingsField;
            }
            set {
                this.attachment_settingsField = value;
            }
        }
        
        /// <remarks/>
        public MAIL_SENDING_INTERVAL_SETTING_ENTRY sending_interval {
            get {
                return this.sending_intervalField;
            }
            set {
                this.sending_intervalField = value;
            }
        }
        
        /// <remarks/>
        public ON_OFF_TYPE sending_service_call_Information {
            get {
                return this.sending_service_call_InformationField;
            }
            set {
                this.sending_service_call_InformationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool sending_service_call_InformationSpecified {
            get {
                return this.sending_service_call_InformationFieldSpecified;
            }
            set {
                this.sending_service_call_InformationFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/information/maintenance")]
    public class REPORT_MAIL_SETTING_ENTRY {
        
        private MAIL_SETTING_ENTRY mail_settingField;
        
        private SMTP_ENTRY smtpField;
        
        private POP3_USER_ENTRY pop3_userField;
        
        /// <remarks/>
        public MAIL_SETTING_ENTRY mail_setting {
            get {
                return this.mail_settingField;
            }
            set {
                this.mail_settingField = value;
            }
        }
        
        /// <remarks/>
        public SMTP_ENTRY smtp {
            get {
                return this.smtpField;
            }
            set {
                this.smtpField = value;
            }
        }
        
        /// <remarks/>
        public POP3_USER_ENTRY pop3_user {
            get {
                return this.pop3_userField;
            }
            set {
                this.pop3_userField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/information/maintenance")]
    public class DETAIL_ERROR_INFORMATION_ENTRY {
        
        private string http_status_codeField;
        
        private HTTP_ERROR_CODE_TYPE http_error_codeField;
        
        private bool http_error_codeFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string http_status_code {
            get {
                return this.http_status_codeField;
            }
            set {
                this.http_status_codeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public HTTP_ERROR_CODE_TYPE http_error_code {
            get {
                return this.http_error_codeField;
            }
            set {
                this.http_error_codeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool http_error_codeSpecified {
            get {
                return this.http_error_codeFieldSpecified;
            }
            set {
                this.http_error_codeFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/information/maintenance")]
    public class REMOTE_MAINTENANCE_CREDENTIAL_ENTRY {
        
        private string user_nameField;
        
        private string passwordField;
        
        private string access_codeField;
        
        /// <remarks/>
        public string user_name {
            get {
                return this.user_nameField;
            }
            set {
                this.user_nameField = value;
            }
        }
        
        /// <remarks/>
        public string password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
            }
        }
        
        /// <remarks/>
        public string access_code {
            get {
                return this.access_codeField;
            }
            set {
                this.access_codeField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.cydalio.com/ws/km-wsdl/information/maintenance")]
    public class get_service_informationResponse {
        
        private RESULT_CODE_TYPE resultField;
        
        private string informationField;
        
        private string versionField;
        
        private string release_dateField;
        
        private string model_nameField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public RESULT_CODE_TYPE result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string information {
            get {
                return this.informationField;
            }
            set {
                this.informationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string release_date {
            get {
                return this.release_dateField;
            }
            set {
                this.release_dateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string model_name {
            get {
                return this.model_nameField;
            }
            set {
                this.model_nameField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.cydalio.com/ws/km-wsdl/information/maintenance")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class register_to_maintenance_managerResponse {
        
        private RESULT_CODE_TYPE resultField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public RESULT_CODE_TYPE result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.cydalio.com/ws/km-wsdl/information/maintenance")]
    public class unregister_from_maintenance_managerRequest {
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.cydalio.com/ws/km-wsdl/information/maintenance")]
    public class unregister_from_maintenance_managerResponse {
        
        private RESULT_CODE_TYPE resultField;
        
        /// <remarks/>
        public RESULT_CODE_TYPE result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
    }
}
