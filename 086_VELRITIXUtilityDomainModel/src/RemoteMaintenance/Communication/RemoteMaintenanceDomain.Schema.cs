namespace VELRITIX.Utility.DomainModel.RemoteMaintenance.Communication {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class DEVICE_CONFIGURATION_ENTRY {
        
        private DEVICE_STATE_TYPE stateField;
        
        private bool stateFieldSpecified;
        
        private LOG_SUBMISSION_ENTRY[] log_submissionField;
        
        private COUNTER_SUBMISSION_ENTRY counter_submissionField;
        
        private NOTIFICATION_SETTING_ENTRY notificationField;
        
        private COMMUNICATION_SETTING_ENTRY communication_settingField;
        
        private GROUP_INFORMATION_ENTRY group_informationField;
        
        public DEVICE_STATE_TYPE state {
            get {
                return this.stateField;
            }
            set {
                this.stateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool stateSpecified {
            get {
                return this.stateFieldSpecified;
            }
            set {
                this.stateFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("log_submission")]
        public LOG_SUBMISSION_ENTRY[] log_submission {
            get {
                return this.log_submissionField;
            }
            set {
                this.log_submissionField = value;
            }
        }
        
        public COUNTER_SUBMISSION_ENTRY counter_submission {
            get {
                return this.counter_submissionField;
            }
            set {
                this.counter_submissionField = value;
            }
        }
        
        public NOTIFICATION_SETTING_ENTRY notification {
            get {
                return this.notificationField;
            }
            set {
                this.notificationField = value;
            }
        }
        
        public COMMUNICATION_SETTING_ENTRY communication_setting {
            get {
                return this.communication_settingField;
            }
            set {
                this.communication_settingField = value;
            }
        }
        
        public GROUP_INFORMATION_ENTRY group_information {
            get {
                return this.group_informationField;
            }
            set {
                this.group_informationField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class LOG_SUBMISSION_ENTRY {
        
        private int polling_intervalField;
        
        private bool polling_intervalFieldSpecified;
        
        private REPORT_TYPE report_typeField;
        
        private REPORT_FORMAT_TYPE formatField;
        
        private bool formatFieldSpecified;
        
        private string upload_urlField;
        
        private string reporting_timeField;
        
        public int polling_interval {
            get {
                return this.polling_intervalField;
            }
            set {
                this.polling_intervalField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool polling_intervalSpecified {
            get {
                return this.polling_intervalFieldSpecified;
            }
            set {
                this.polling_intervalFieldSpecified = value;
            }
        }
        
        public REPORT_TYPE report_type {
            get {
                return this.report_typeField;
            }
            set {
                this.report_typeField = value;
            }
        }
        
        public REPORT_FORMAT_TYPE format {
            get {
                return this.formatField;
            }
            set {
                this.formatField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool formatSpecified {
            get {
                return this.formatFieldSpecified;
            }
            set {
                this.formatFieldSpecified = value;
            }
        }
        
        public string upload_url {
            get {
                return this.upload_urlField;
            }
            set {
                this.upload_urlField = value;
            }
        }
        
        public string reporting_time {
            get {
                return this.reporting_timeField;
            }
            set {
                this.reporting_timeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class COUNTER_SUBMISSION_ENTRY {
        
        private int polling_intervalField;
        
        private bool polling_intervalFieldSpecified;
        
        private string upload_urlField;
        
        private string upload_url_consumableField;
        
        private string[] reporting_timeField;
        
        public int polling_interval {
            get {
                return this.polling_intervalField;
            }
            set {
                this.polling_intervalField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool polling_intervalSpecified {
            get {
                return this.polling_intervalFieldSpecified;
            }
            set {
                this.polling_intervalFieldSpecified = value;
            }
        }
        
        public string upload_url {
            get {
                return this.upload_urlField;
            }
            set {
                this.upload_urlField = value;
            }
        }
        
        public string upload_url_consumable {
            get {
                return this.upload_url_consumableField;
            }
            set {
                this.upload_url_consumableField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("reporting_time")]
        public string[] reporting_time {
            get {
                return this.reporting_timeField;
            }
            set {
                this.reporting_timeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class NOTIFICATION_SETTING_ENTRY {
        
        private EVENT_ERROR_ITEM_ENTRY selected_errorsField;
        
        private ALERT_TRIGGER_ENTRY[] alert_trigger_listField;
        
        private TONER_LEVEL_ENTRY notify_toner_levelField;
        
        private int polling_intervalField;
        
        private bool polling_intervalFieldSpecified;
        
        public EVENT_ERROR_ITEM_ENTRY selected_errors {
            get {
                return this.selected_errorsField;
            }
            set {
                this.selected_errorsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("alert_trigger", IsNullable=false)]
        public ALERT_TRIGGER_ENTRY[] alert_trigger_list {
            get {
                return this.alert_trigger_listField;
            }
            set {
                this.alert_trigger_listField = value;
            }
        }
        
        public TONER_LEVEL_ENTRY notify_toner_level {
            get {
                return this.notify_toner_levelField;
            }
            set {
                this.notify_toner_levelField = value;
            }
        }
        
        public int polling_interval {
            get {
                return this.polling_intervalField;
            }
            set {
                this.polling_intervalField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool polling_intervalSpecified {
            get {
                return this.polling_intervalFieldSpecified;
            }
            set {
                this.polling_intervalFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class EVENT_ERROR_ITEM_ENTRY {
        
        private ON_OFF_TYPE change_mkField;
        
        private bool change_mkFieldSpecified;
        
        private ON_OFF_TYPE change_tonerField;
        
        private bool change_tonerFieldSpecified;
        
        private ON_OFF_TYPE unknown_tonerField;
        
        private bool unknown_tonerFieldSpecified;
        
        public ON_OFF_TYPE change_mk {
            get {
                return this.change_mkField;
            }
            set {
                this.change_mkField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool change_mkSpecified {
            get {
                return this.change_mkFieldSpecified;
            }
            set {
                this.change_mkFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE change_toner {
            get {
                return this.change_tonerField;
            }
            set {
                this.change_tonerField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool change_tonerSpecified {
            get {
                return this.change_tonerFieldSpecified;
            }
            set {
                this.change_tonerFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE unknown_toner {
            get {
                return this.unknown_tonerField;
            }
            set {
                this.unknown_tonerField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool unknown_tonerSpecified {
            get {
                return this.unknown_tonerFieldSpecified;
            }
            set {
                this.unknown_tonerFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ALERT_TRIGGER_ENTRY {
        
        private string status_idField;
        
        private string[] status_sub_codeField;
        
        public string status_id {
            get {
                return this.status_idField;
            }
            set {
                this.status_idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("status_sub_code")]
        public string[] status_sub_code {
            get {
                return this.status_sub_codeField;
            }
            set {
                this.status_sub_codeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class TONER_LEVEL_ENTRY {
        
        private int blackField;
        
        private int cyanField;
        
        private bool cyanFieldSpecified;
        
        private int magentaField;
        
        private bool magentaFieldSpecified;
        
        private int yellowField;
        
        private bool yellowFieldSpecified;
        
        public int black {
            get {
                return this.blackField;
            }
            set {
                this.blackField = value;
            }
        }
        
        public int cyan {
            get {
                return this.cyanField;
            }
            set {
                this.cyanField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool cyanSpecified {
            get {
                return this.cyanFieldSpecified;
            }
            set {
                this.cyanFieldSpecified = value;
            }
        }
        
        public int magenta {
            get {
                return this.magentaField;
            }
            set {
                this.magentaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool magentaSpecified {
            get {
                return this.magentaFieldSpecified;
            }
            set {
                this.magentaFieldSpecified = value;
            }
        }
        
        public int yellow {
            get {
                return this.yellowField;
            }
            set {
                this.yellowField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool yellowSpecified {
            get {
                return this.yellowFieldSpecified;
            }
            set {
                this.yellowFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class COMMUNICATION_SETTING_ENTRY {
        
        private int print_portField;
        
        private string command_center_passwordField;
        
        private int snmp_timeoutField;
        
        private int snmp_retriesField;
        
        private SNMP_PROTOCOL_MODE_TYPE snmp_protocol_modeField;
        
        private string snmp_read_communityField;
        
        private string snmp_write_communityField;
        
        private string snmp_usernameField;
        
        private string snmp_passwordField;
        
        private ON_OFF_TYPE snmp_authenticationField;
        
        private bool snmp_authenticationFieldSpecified;
        
        private SNMP_AUTHENTICATION_TYPE snmp_authentication_typeField;
        
        private bool snmp_authentication_typeFieldSpecified;
        
        private ON_OFF_TYPE snmp_privacyField;
        
        private bool snmp_privacyFieldSpecified;
        
        private SNMP_PRIVACY_TYPE snmp_privacy_typeField;
        
        private bool snmp_privacy_typeFieldSpecified;
        
        private ON_OFF_TYPE ws_use_sslField;
        
        private bool ws_use_sslFieldSpecified;
        
        private WS_AUTHENTICATION_TYPE ws_authentication_modeField;
        
        private bool ws_authentication_modeFieldSpecified;
        
        private string ws_user_nameField;
        
        private string ws_passwordField;
        
        public int print_port {
            get {
                return this.print_portField;
            }
            set {
                this.print_portField = value;
            }
        }
        
        public string command_center_password {
            get {
                return this.command_center_passwordField;
            }
            set {
                this.command_center_passwordField = value;
            }
        }
        
        public int snmp_timeout {
            get {
                return this.snmp_timeoutField;
            }
            set {
                this.snmp_timeoutField = value;
            }
        }
        
        public int snmp_retries {
            get {
                return this.snmp_retriesField;
            }
            set {
                this.snmp_retriesField = value;
            }
        }
        
        public SNMP_PROTOCOL_MODE_TYPE snmp_protocol_mode {
            get {
                return this.snmp_protocol_modeField;
            }
            set {
                this.snmp_protocol_modeField = value;
            }
        }
        
        public string snmp_read_community {
            get {
                return this.snmp_read_communityField;
            }
            set {
                this.snmp_read_communityField = value;
            }
        }
        
        public string snmp_write_community {
            get {
                return this.snmp_write_communityField;
            }
            set {
                this.snmp_write_communityField = value;
            }
        }
        
        public string snmp_username {
            get {
                return this.snmp_usernameField;
            }
            set {
                this.snmp_usernameField = value;
            }
        }
        
        public string snmp_password {
            get {
                return this.snmp_passwordField;
            }
            set {
                this.snmp_passwordField = value;
            }
        }
        
        public ON_OFF_TYPE snmp_authentication {
            get {
                return this.snmp_authenticationField;
            }
            set {
                this.snmp_authenticationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool snmp_authenticationSpecified {
            get {
                return this.snmp_authenticationFieldSpecified;
            }
            set {
                this.snmp_authenticationFieldSpecified = value;
            }
        }
        
        public SNMP_AUTHENTICATION_TYPE snmp_authentication_type {
            get {
                return this.snmp_authentication_typeField;
            }
            set {
                this.snmp_authentication_typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool snmp_authentication_typeSpecified {
            get {
                return this.snmp_authentication_typeFieldSpecified;
            }
            set {
                this.snmp_authentication_typeFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE snmp_privacy {
            get {
                return this.snmp_privacyField;
            }
            set {
                this.snmp_privacyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool snmp_privacySpecified {
            get {
                return this.snmp_privacyFieldSpecified;
            }
            set {
                this.snmp_privacyFieldSpecified = value;
            }
        }
        
        public SNMP_PRIVACY_TYPE snmp_privacy_type {
            get {
                return this.snmp_privacy_typeField;
            }
            set {
                this.snmp_privacy_typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool snmp_privacy_typeSpecified {
            get {
                return this.snmp_privacy_typeFieldSpecified;
            }
            set {
                this.snmp_privacy_typeFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE ws_use_ssl {
            get {
                return this.ws_use_sslField;
            }
            set {
                this.ws_use_sslField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ws_use_sslSpecified {
            get {
                return this.ws_use_sslFieldSpecified;
            }
            set {
                this.ws_use_sslFieldSpecified = value;
            }
        }
        
        public WS_AUTHENTICATION_TYPE ws_authentication_mode {
            get {
                return this.ws_authentication_modeField;
            }
            set {
                this.ws_authentication_modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ws_authentication_modeSpecified {
            get {
                return this.ws_authentication_modeFieldSpecified;
            }
            set {
                this.ws_authentication_modeFieldSpecified = value;
            }
        }
        
        public string ws_user_name {
            get {
                return this.ws_user_nameField;
            }
            set {
                this.ws_user_nameField = value;
            }
        }
        
        public string ws_password {
            get {
                return this.ws_passwordField;
            }
            set {
                this.ws_passwordField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GROUP_INFORMATION_ENTRY {
        
        private string group_nameField;
        
        private GROUP_LABEL_TYPE labelField;
        
        private bool labelFieldSpecified;
        
        private string descriptionField;
        
        public string group_name {
            get {
                return this.group_nameField;
            }
            set {
                this.group_nameField = value;
            }
        }
        
        public GROUP_LABEL_TYPE label {
            get {
                return this.labelField;
            }
            set {
                this.labelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool labelSpecified {
            get {
                return this.labelFieldSpecified;
            }
            set {
                this.labelFieldSpecified = value;
            }
        }
        
        public string description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class DeviceRegistrationResult {
        
        private RESULT_CODE_TYPE codeField;
        
        private string valueField;
        
        [System.Xml.Serialization.XmlAttributeAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        public RESULT_CODE_TYPE code {
            get {
                return this.codeField;
            }
            set {
                this.codeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class DeviceResType {
        
        private string device_idField;
        
        private DEVICE_STATE_TYPE stateField;
        
        private DeviceRegistrationResult resultField;
        
        public string device_id {
            get {
                return this.device_idField;
            }
            set {
                this.device_idField = value;
            }
        }
        
        public DEVICE_STATE_TYPE state {
            get {
                return this.stateField;
            }
            set {
                this.stateField = value;
            }
        }
        
        public DeviceRegistrationResult result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class AgentResponseEntryType {
        
        private string agent_idField;
        
        private AGENT_PROPERTIES_ENTRY agent_propertiesField;
        
        private AGENT_CONFIGURATION_ENTRY agent_configurationField;
        
        public string agent_id {
            get {
                return this.agent_idField;
            }
            set {
                this.agent_idField = value;
            }
        }
        
        public AGENT_PROPERTIES_ENTRY agent_properties {
            get {
                return this.agent_propertiesField;
            }
            set {
                this.agent_propertiesField = value;
            }
        }
        
        public AGENT_CONFIGURATION_ENTRY agent_configuration {
            get {
                return this.agent_configurationField;
            }
            set {
                this.agent_configurationField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class AGENT_PROPERTIES_ENTRY {
        
        private AGENT_TYPE agent_typeField;
        
        private AGENT_PRODUCT_ENTRY product_informationField;
        
        private AGENT_VERSION_ENTRY[] version_informationField;
        
        private AGENT_UNIQUE_INFORMATION_ENTRY unique_informationField;
        
        private NETWORK_INFORMATION_ENTRY network_informationField;
        
        private AGENT_CAPABILITIES_ENTRY capabilitiesField;

        private int time_zoneField;

        public AGENT_TYPE agent_type {
            get {
                return this.agent_typeField;
            }
            set {
                this.agent_typeField = value;
            }
        }
        
        public AGENT_PRODUCT_ENTRY product_information {
            get {
                return this.product_informationField;
            }
            set {
                this.product_informationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("version_information")]
        public AGENT_VERSION_ENTRY[] version_information {
            get {
                return this.version_informationField;
            }
            set {
                this.version_informationField = value;
            }
        }
        
        public AGENT_UNIQUE_INFORMATION_ENTRY unique_information {
            get {
                return this.unique_informationField;
            }
            set {
                this.unique_informationField = value;
            }
        }
        
        public NETWORK_INFORMATION_ENTRY network_information {
            get {
                return this.network_informationField;
            }
            set {
                this.network_informationField = value;
            }
        }
        
        public AGENT_CAPABILITIES_ENTRY capabilities {
            get {
                return this.capabilitiesField;
            }
            set {
                this.capabilitiesField = value;
            }
        }

        public int time_zone {
            get {
                return this.time_zoneField;
            }
            set {
                this.time_zoneField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class AGENT_PRODUCT_ENTRY {
        
        private string product_nameField;
        
        private string os_versionField;
        
        public string product_name {
            get {
                return this.product_nameField;
            }
            set {
                this.product_nameField = value;
            }
        }
        
        public string os_version {
            get {
                return this.os_versionField;
            }
            set {
                this.os_versionField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class AGENT_VERSION_ENTRY {
        
        private AGENT_VERSION_INFORMATION_TYPE typeField;
        
        private string versionField;
        
        public AGENT_VERSION_INFORMATION_TYPE type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        public string version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class AGENT_UNIQUE_INFORMATION_ENTRY {
        
        private string serial_numberField;
        
        private string mac_addressField;
        
        private string phone_numberField;
        
        private string descriptionField;
        
        private string asset_numberField;
        
        public string serial_number {
            get {
                return this.serial_numberField;
            }
            set {
                this.serial_numberField = value;
            }
        }
        
        public string mac_address {
            get {
                return this.mac_addressField;
            }
            set {
                this.mac_addressField = value;
            }
        }
        
        public string phone_number {
            get {
                return this.phone_numberField;
            }
            set {
                this.phone_numberField = value;
            }
        }
        
        public string description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        public string asset_number {
            get {
                return this.asset_numberField;
            }
            set {
                this.asset_numberField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class AGENT_CAPABILITIES_ENTRY {
        
        private COMMAND_INFORMATION_TYPE[] supported_commandField;
        
        private int max_commandsField;
        
        private ON_OFF_TYPE relay_serverField;
        
        private bool relay_serverFieldSpecified;
        
        private REPORT_TYPE[] supported_log_typeField;
        
        private UPDATED_FEATURE_TYPE[] supported_featureField;
        
        [System.Xml.Serialization.XmlElementAttribute("supported_command")]
        public COMMAND_INFORMATION_TYPE[] supported_command {
            get {
                return this.supported_commandField;
            }
            set {
                this.supported_commandField = value;
            }
        }
        
        public int max_commands {
            get {
                return this.max_commandsField;
            }
            set {
                this.max_commandsField = value;
            }
        }
        
        public ON_OFF_TYPE relay_server {
            get {
                return this.relay_serverField;
            }
            set {
                this.relay_serverField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool relay_serverSpecified {
            get {
                return this.relay_serverFieldSpecified;
            }
            set {
                this.relay_serverFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("supported_log_type")]
        public REPORT_TYPE[] supported_log_type {
            get {
                return this.supported_log_typeField;
            }
            set {
                this.supported_log_typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("supported_feature")]
        public UPDATED_FEATURE_TYPE[] supported_feature {
            get {
                return this.supported_featureField;
            }
            set {
                this.supported_featureField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class COMMAND_INFORMATION_TYPE {
        
        private string nameField;
        
        private string[] parameterField;
        
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("parameter")]
        public string[] parameter {
            get {
                return this.parameterField;
            }
            set {
                this.parameterField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class AGENT_CONFIGURATION_ENTRY {
        
        private XMPP_SETTING_ENTRY xmpp_settingField;
        
        private DISCOVERY_SETTING_ENTRY[] discovery_settingField;
        
        private LOG_SUBMISSION_ENTRY[] log_submissionField;
        
        private CUSTOMIZATION_SETTING_ENTRY customization_settingField;
        
        private GROUP_INFORMATION_ENTRY group_informationField;
        
        public XMPP_SETTING_ENTRY xmpp_setting {
            get {
                return this.xmpp_settingField;
            }
            set {
                this.xmpp_settingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("discovery_setting")]
        public DISCOVERY_SETTING_ENTRY[] discovery_setting {
            get {
                return this.discovery_settingField;
            }
            set {
                this.discovery_settingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("log_submission")]
        public LOG_SUBMISSION_ENTRY[] log_submission {
            get {
                return this.log_submissionField;
            }
            set {
                this.log_submissionField = value;
            }
        }
        
        public CUSTOMIZATION_SETTING_ENTRY customization_setting {
            get {
                return this.customization_settingField;
            }
            set {
                this.customization_settingField = value;
            }
        }
        
        public GROUP_INFORMATION_ENTRY group_information {
            get {
                return this.group_informationField;
            }
            set {
                this.group_informationField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class XMPP_SETTING_ENTRY {
        
        private string xmpp_serverField;
        
        private int xmpp_portField;
        
        private string xmpp_bosh_cm_serverField;
        
        private int xmpp_bosh_timeoutField;
        
        private bool xmpp_bosh_timeoutFieldSpecified;
        
        private string agent_jidField;
        
        private string manager_jidField;
        
        private int client_timeoutField;
        
        private bool client_timeoutFieldSpecified;
        
        public string xmpp_server {
            get {
                return this.xmpp_serverField;
            }
            set {
                this.xmpp_serverField = value;
            }
        }
        
        public int xmpp_port {
            get {
                return this.xmpp_portField;
            }
            set {
                this.xmpp_portField = value;
            }
        }
        
        public string xmpp_bosh_cm_server {
            get {
                return this.xmpp_bosh_cm_serverField;
            }
            set {
                this.xmpp_bosh_cm_serverField = value;
            }
        }
        
        public int xmpp_bosh_timeout {
            get {
                return this.xmpp_bosh_timeoutField;
            }
            set {
                this.xmpp_bosh_timeoutField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool xmpp_bosh_timeoutSpecified {
            get {
                return this.xmpp_bosh_timeoutFieldSpecified;
            }
            set {
                this.xmpp_bosh_timeoutFieldSpecified = value;
            }
        }
        
        public string agent_jid {
            get {
                return this.agent_jidField;
            }
            set {
                this.agent_jidField = value;
            }
        }
        
        public string manager_jid {
            get {
                return this.manager_jidField;
            }
            set {
                this.manager_jidField = value;
            }
        }
        
        public int client_timeout {
            get {
                return this.client_timeoutField;
            }
            set {
                this.client_timeoutField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool client_timeoutSpecified {
            get {
                return this.client_timeoutFieldSpecified;
            }
            set {
                this.client_timeoutFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class DISCOVERY_SETTING_ENTRY {
        
        private DISCOVERY_SCOPE_TYPE discovery_scopeField;
        
        private COMMUNICATION_SETTING_ENTRY communication_settingField;
        
        private ON_OFF_TYPE use_ipv4Field;
        
        private bool use_ipv4FieldSpecified;
        
        private ON_OFF_TYPE use_ipv6Field;
        
        private bool use_ipv6FieldSpecified;
        
        private string[] ipField;
        
        private IP_RANGE_ENTRY[] ip_rangeField;
        
        private string descriptionField;
        
        private long last_refresh_timeField;
        
        private bool last_refresh_timeFieldSpecified;
        
        private string discovery_idField;
        
        private ON_OFF_TYPE discover_usb_deviceField;
        
        private bool discover_usb_deviceFieldSpecified;
        
        private ON_OFF_TYPE auto_device_registrationField;
        
        private bool auto_device_registrationFieldSpecified;
        
        public DISCOVERY_SCOPE_TYPE discovery_scope {
            get {
                return this.discovery_scopeField;
            }
            set {
                this.discovery_scopeField = value;
            }
        }
        
        public COMMUNICATION_SETTING_ENTRY communication_setting {
            get {
                return this.communication_settingField;
            }
            set {
                this.communication_settingField = value;
            }
        }
        
        public ON_OFF_TYPE use_ipv4 {
            get {
                return this.use_ipv4Field;
            }
            set {
                this.use_ipv4Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool use_ipv4Specified {
            get {
                return this.use_ipv4FieldSpecified;
            }
            set {
                this.use_ipv4FieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE use_ipv6 {
            get {
                return this.use_ipv6Field;
            }
            set {
                this.use_ipv6Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool use_ipv6Specified {
            get {
                return this.use_ipv6FieldSpecified;
            }
            set {
                this.use_ipv6FieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ip")]
        public string[] ip {
            get {
                return this.ipField;
            }
            set {
                this.ipField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ip_range")]
        public IP_RANGE_ENTRY[] ip_range {
            get {
                return this.ip_rangeField;
            }
            set {
                this.ip_rangeField = value;
            }
        }
        
        public string description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        public long last_refresh_time {
            get {
                return this.last_refresh_timeField;
            }
            set {
                this.last_refresh_timeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool last_refresh_timeSpecified {
            get {
                return this.last_refresh_timeFieldSpecified;
            }
            set {
                this.last_refresh_timeFieldSpecified = value;
            }
        }
        
        public string discovery_id {
            get {
                return this.discovery_idField;
            }
            set {
                this.discovery_idField = value;
            }
        }
        
        public ON_OFF_TYPE discover_usb_device {
            get {
                return this.discover_usb_deviceField;
            }
            set {
                this.discover_usb_deviceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool discover_usb_deviceSpecified {
            get {
                return this.discover_usb_deviceFieldSpecified;
            }
            set {
                this.discover_usb_deviceFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE auto_device_registration {
            get {
                return this.auto_device_registrationField;
            }
            set {
                this.auto_device_registrationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool auto_device_registrationSpecified {
            get {
                return this.auto_device_registrationFieldSpecified;
            }
            set {
                this.auto_device_registrationFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class IP_RANGE_ENTRY {
        
        private string start_ipField;
        
        private string end_ipField;
        
        public string start_ip {
            get {
                return this.start_ipField;
            }
            set {
                this.start_ipField = value;
            }
        }
        
        public string end_ip {
            get {
                return this.end_ipField;
            }
            set {
                this.end_ipField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class CUSTOMIZATION_SETTING_ENTRY {
        
        private string application_nameField;
        
        private string company_logo_urlField;
        
        private long logo_update_timeField;
        
        private bool logo_update_timeFieldSpecified;
        
        private string character_colorField;
        
        private string background_colorField;
        
        public string application_name {
            get {
                return this.application_nameField;
            }
            set {
                this.application_nameField = value;
            }
        }
        
        public string company_logo_url {
            get {
                return this.company_logo_urlField;
            }
            set {
                this.company_logo_urlField = value;
            }
        }
        
        public long logo_update_time {
            get {
                return this.logo_update_timeField;
            }
            set {
                this.logo_update_timeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool logo_update_timeSpecified {
            get {
                return this.logo_update_timeFieldSpecified;
            }
            set {
                this.logo_update_timeFieldSpecified = value;
            }
        }
        
        public string character_color {
            get {
                return this.character_colorField;
            }
            set {
                this.character_colorField = value;
            }
        }
        
        public string background_color {
            get {
                return this.background_colorField;
            }
            set {
                this.background_colorField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class AgentRegistrationResult {
        
        private RESULT_CODE_TYPE codeField;
        
        private string valueField;
        
        [System.Xml.Serialization.XmlAttributeAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        public RESULT_CODE_TYPE code {
            get {
                return this.codeField;
            }
            set {
                this.codeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class AgentResType {
        
        private string agent_idField;
        
        private AgentRegistrationResult resultField;
        
        public string agent_id {
            get {
                return this.agent_idField;
            }
            set {
                this.agent_idField = value;
            }
        }
        
        public AgentRegistrationResult result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class HYPAS_APPLICATION_LIST_RESPONSE_ENTRY {
        
        private string device_idField;
        
        private HYPAS_APPLICATION_INFORMATION_ENTRY[] hypas_application_informationField;
        
        public string device_id {
            get {
                return this.device_idField;
            }
            set {
                this.device_idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("hypas_application_information")]
        public HYPAS_APPLICATION_INFORMATION_ENTRY[] hypas_application_information {
            get {
                return this.hypas_application_informationField;
            }
            set {
                this.hypas_application_informationField = value;
            }
        }
    }
}
