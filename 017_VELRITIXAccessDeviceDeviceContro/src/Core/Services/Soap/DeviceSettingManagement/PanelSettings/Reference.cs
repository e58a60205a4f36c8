namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings {
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/panel_setting")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class JOB_CHILD_ELEMENT_BOX_IN_ENTRY {
        
        private string fax_file_nameField;
        
        private string passwordField;
        
        private int fax_sending_documentField;
        
        private bool fax_sending_documentFieldSpecified;
        
        private uint document_page_idField;
        
        private bool document_page_idFieldSpecified;
        
        private BOX_TYPE box_typeField;
        
        private bool box_typeFieldSpecified;
        
        private uint document_idField;
        
        private bool document_idFieldSpecified;
        
        private uint box_idField;
        
        private bool box_idFieldSpecified;
        
        private int resultField;
        
        private bool resultFieldSpecified;
        
        private string file_nameField;
        
        /// <remarks/>
        public string fax_file_name {
            get {
                return this.fax_file_nameField;
            }
            set {
                this.fax_file_nameField = value;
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
        public int fax_sending_document {
            get {
                return this.fax_sending_documentField;
            }
            set {
                this.fax_sending_documentField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool fax_sending_documentSpecified {
            get {
                return this.fax_sending_documentFieldSpecified;
            }
            set {
                this.fax_sending_documentFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public uint document_page_id {
            get {
                return this.document_page_idField;
            }
            set {
                this.document_page_idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool document_page_idSpecified {
            get {
                return this.document_page_idFieldSpecified;
            }
            set {
                this.document_page_idFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public BOX_TYPE box_type {
            get {
                return this.box_typeField;
            }
            set {
                this.box_typeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool box_typeSpecified {
            get {
                return this.box_typeFieldSpecified;
            }
            set {
                this.box_typeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public uint document_id {
            get {
                return this.document_idField;
            }
            set {
                this.document_idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool document_idSpecified {
            get {
                return this.document_idFieldSpecified;
            }
            set {
                this.document_idFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public uint box_id {
            get {
                return this.box_idField;
            }
            set {
                this.box_idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool box_idSpecified {
            get {
                return this.box_idFieldSpecified;
            }
            set {
                this.box_idFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool resultSpecified {
            get {
                return this.resultFieldSpecified;
            }
            set {
                this.resultFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public string file_name {
            get {
                return this.file_nameField;
            }
            set {
                this.file_nameField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/panel_setting")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class JOB_CHILD_ELEMENT_BOX_OUT_ENTRY {
        
        private string fax_file_nameField;
        
        private string passwordField;
        
        private int fax_sending_documentField;
        
        private bool fax_sending_documentFieldSpecified;
        
        private uint document_page_idField;
        
        private bool document_page_idFieldSpecified;
        
        private BOX_TYPE box_typeField;
        
        private bool box_typeFieldSpecified;
        
        private uint document_idField;
        
        private bool document_idFieldSpecified;
        
        private uint box_idField;
        
        private bool box_idFieldSpecified;
        
        private string file_nameField;
        
        /// <remarks/>
        public string fax_file_name {
            get {
                return this.fax_file_nameField;
            }
            set {
                this.fax_file_nameField = value;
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
        public int fax_sending_document {
            get {
                return this.fax_sending_documentField;
            }
            set {
                this.fax_sending_documentField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool fax_sending_documentSpecified {
            get {
                return this.fax_sending_documentFieldSpecified;
            }
            set {
                this.fax_sending_documentFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public uint document_page_id {
            get {
                return this.document_page_idField;
            }
            set {
                this.document_page_idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool document_page_idSpecified {
            get {
                return this.document_page_idFieldSpecified;
            }
            set {
                this.document_page_idFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public BOX_TYPE box_type {
            get {
                return this.box_typeField;
            }
            set {
                this.box_typeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool box_typeSpecified {
            get {
                return this.box_typeFieldSpecified;
            }
            set {
                this.box_typeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public uint document_id {
            get {
                return this.document_idField;
            }
            set {
                this.document_idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool document_idSpecified {
            get {
                return this.document_idFieldSpecified;
            }
            set {
                this.document_idFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public uint box_id {
            get {
                return this.box_idField;
            }
            set {
                this.box_idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool box_idSpecified {
            get {
                return this.box_idFieldSpecified;
            }
            set {
                this.box_idFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public string file_name {
            get {
                return this.file_nameField;
            }
            set {
                this.file_nameField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/panel_setting")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class JOB_CHILD_ELEMENT_APPLICATION_ENTRY {
        
        private string registration_nameField;
        
        private APPLICATION_SEND_KIND_TYPE application_kindField;
        
        private bool application_kindFieldSpecified;
        
        private string sidField;
        
        private string psp_idField;
        
        private string metadata_pathField;
        
        /// <remarks/>
        public string registration_name {
            get {
                return this.registration_nameField;
            }
            set {
                this.registration_nameField = value;
            }
        }
        
        /// <remarks/>
        public APPLICATION_SEND_KIND_TYPE application_kind {
            get {
                return this.application_kindField;
            }
            set {
                this.application_kindField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool application_kindSpecified {
            get {
                return this.application_kindFieldSpecified;
            }
            set {
                this.application_kindFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public string sid {
            get {
                return this.sidField;
            }
            set {
                this.sidField = value;
            }
        }
        
        /// <remarks/>
        public string psp_id {
            get {
                return this.psp_idField;
            }
            set {
                this.psp_idField = value;
            }
        }
        
        /// <remarks/>
        public string metadata_path {
            get {
                return this.metadata_pathField;
            }
            set {
                this.metadata_pathField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/panel_setting")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class OUTPUT_CUSTOM_RANGE_SETTING_ENTRY {
        
        private ON_OFF_TYPE output_settingField;
        
        private int[] output_custom_rangeField;
        
        /// <remarks/>
        public ON_OFF_TYPE output_setting {
            get {
                return this.output_settingField;
            }
            set {
                this.output_settingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("output_custom_range")]
        public int[] output_custom_range {
            get {
                return this.output_custom_rangeField;
            }
            set {
                this.output_custom_rangeField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/panel_setting")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class SEND_WORKFLOW_INFORMATION_ENTRY {
        
        private PANEL_PROGRAM_JOB_SETTING_ENTRY job_settingsField;
        
        /// <remarks/>
        public PANEL_PROGRAM_JOB_SETTING_ENTRY job_settings {
            get {
                return this.job_settingsField;
            }
            set {
                this.job_settingsField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/panel_setting")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class FAX_WORKFLOW_INFORMATION_ENTRY {
        
        private PANEL_PROGRAM_JOB_SETTING_ENTRY fax_job_settingsField;
        
        /// <remarks/>
        public PANEL_PROGRAM_JOB_SETTING_ENTRY fax_job_settings {
            get {
                return this.fax_job_settingsField;
            }
            set {
                this.fax_job_settingsField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/panel_setting")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class EXT_SEND_WORKFLOW_INFORMATION_ENTRY {
        
        private DESTINATION_ENTRY destination_settingsField;
        
        private WORKFLOW_SETTINGS_ENTRY[] workflow_settingsField;
        
        private PANEL_PROGRAM_JOB_SETTING_ENTRY job_settingsField;
        
        private ON_OFF_TYPE job_startField;
        
        private bool job_startFieldSpecified;
        
        /// <remarks/>
        public DESTINATION_ENTRY destination_settings {
            get {
                return this.destination_settingsField;
            }
            set {
                this.destination_settingsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("workflow_settings")]
        public WORKFLOW_SETTINGS_ENTRY[] workflow_settings {
            get {
                return this.workflow_settingsField;
            }
            set {
                this.workflow_settingsField = value;
            }
        }
        
        /// <remarks/>
        public PANEL_PROGRAM_JOB_SETTING_ENTRY job_settings {
            get {
                return this.job_settingsField;
            }
            set {
                this.job_settingsField = value;
            }
        }
        
        /// <remarks/>
        public ON_OFF_TYPE job_start {
            get {
                return this.job_startField;
            }
            set {
                this.job_startField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool job_startSpecified {
            get {
                return this.job_startFieldSpecified;
            }
            set {
                this.job_startFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/panel_setting")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class WORKFLOW_SETTINGS_ENTRY {
        
        private TEMPLATE_TYPE template_typeField;
        
        private string titleField;
        
        private string messageField;
        
        private PROPERTY_ENTRY propertyField;
        
        /// <remarks/>
        public TEMPLATE_TYPE template_type {
            get {
                return this.template_typeField;
            }
            set {
                this.template_typeField = value;
            }
        }
        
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
        public string message {
            get {
                return this.messageField;
            }
            set {
                this.messageField = value;
            }
        }
        
        /// <remarks/>
        public PROPERTY_ENTRY property {
            get {
                return this.propertyField;
            }
            set {
                this.propertyField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/panel_setting")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class PROPERTY_ENTRY {
        
        private WORKFLOW_TEXT_SETTINGS_ENTRY workflow_text_settingsField;
        
        private WORKFLOW_LIST_SETTINGS_ENTRY workflow_list_settingsField;
        
        private WORKFLOW_DATETIME_SETTINGS_ENTRY workflow_datetime_settingsField;
        
        /// <remarks/>
        public WORKFLOW_TEXT_SETTINGS_ENTRY workflow_text_settings {
            get {
                return this.workflow_text_settingsField;
            }
            set {
                this.workflow_text_settingsField = value;
            }
        }
        
        /// <remarks/>
        public WORKFLOW_LIST_SETTINGS_ENTRY workflow_list_settings {
            get {
                return this.workflow_list_settingsField;
            }
            set {
                this.workflow_list_settingsField = value;
            }
        }
        
        /// <remarks/>
        public WORKFLOW_DATETIME_SETTINGS_ENTRY workflow_datetime_settings {
            get {
                return this.workflow_datetime_settingsField;
            }
            set {
                this.workflow_datetime_settingsField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/panel_setting")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class WORKFLOW_TEXT_SETTINGS_ENTRY {
        
        private string initial_textField;
        
        private PROHIBIT_INPUT_TYPE prohibit_inputField;
        
        private bool prohibit_inputFieldSpecified;
        
        private ON_OFF_TYPE maskField;
        
        private bool maskFieldSpecified;
        
        private int upper_limitField;
        
        private bool upper_limitFieldSpecified;
        
        private ON_OFF_TYPE multi_lineField;
        
        private bool multi_lineFieldSpecified;
        
        /// <remarks/>
        public string initial_text {
            get {
                return this.initial_textField;
            }
            set {
                this.initial_textField = value;
            }
        }
        
        /// <remarks/>
        public PROHIBIT_INPUT_TYPE prohibit_input {
            get {
                return this.prohibit_inputField;
            }
            set {
                this.prohibit_inputField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool prohibit_inputSpecified {
            get {
                return this.prohibit_inputFieldSpecified;
            }
            set {
                this.prohibit_inputFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public ON_OFF_TYPE mask {
            get {
                return this.maskField;
            }
            set {
                this.maskField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maskSpecified {
            get {
                return this.maskFieldSpecified;
            }
            set {
                this.maskFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int upper_limit {
            get {
                return this.upper_limitField;
            }
            set {
                this.upper_limitField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool upper_limitSpecified {
            get {
                return this.upper_limitFieldSpecified;
            }
            set {
                this.upper_limitFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public ON_OFF_TYPE multi_line {
            get {
                return this.multi_lineField;
            }
            set {
                this.multi_lineField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool multi_lineSpecified {
            get {
                return this.multi_lineFieldSpecified;
            }
            set {
                this.multi_lineFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/panel_setting")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class WORKFLOW_LIST_SETTINGS_ENTRY {
        
        private int defaultField;
        
        private bool defaultFieldSpecified;
        
        private ON_OFF_TYPE at_least_one_itemField;
        
        private bool at_least_one_itemFieldSpecified;
        
        private int upper_limitField;
        
        private bool upper_limitFieldSpecified;
        
        private string[] item_listField;
        
        /// <remarks/>
        public int @default {
            get {
                return this.defaultField;
            }
            set {
                this.defaultField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool defaultSpecified {
            get {
                return this.defaultFieldSpecified;
            }
            set {
                this.defaultFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public ON_OFF_TYPE at_least_one_item {
            get {
                return this.at_least_one_itemField;
            }
            set {
                this.at_least_one_itemField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool at_least_one_itemSpecified {
            get {
                return this.at_least_one_itemFieldSpecified;
            }
            set {
                this.at_least_one_itemFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int upper_limit {
            get {
                return this.upper_limitField;
            }
            set {
                this.upper_limitField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool upper_limitSpecified {
            get {
                return this.upper_limitFieldSpecified;
            }
            set {
                this.upper_limitFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("item_list")]
        public string[] item_list {
            get {
                return this.item_listField;
            }
            set {
                this.item_listField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/panel_setting")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class WORKFLOW_DATETIME_SETTINGS_ENTRY {
        
        private ON_OFF_TYPE use_current_timeField;
        
        private SIMPLE_DATE_TIME_ENTRY defaultField;
        
        private ON_OFF_TYPE use_upper_limitField;
        
        private SIMPLE_DATE_TIME_ENTRY upper_limitField;
        
        private ON_OFF_TYPE use_lower_limitField;
        
        private SIMPLE_DATE_TIME_ENTRY lower_limitField;
        
        private DATE_TIME_INPUT_TYPE inputField;
        
        private bool inputFieldSpecified;
        
        /// <remarks/>
        public ON_OFF_TYPE use_current_time {
            get {
                return this.use_current_timeField;
            }
            set {
                this.use_current_timeField = value;
            }
        }
        
        /// <remarks/>
        public SIMPLE_DATE_TIME_ENTRY @default {
            get {
                return this.defaultField;
            }
            set {
                this.defaultField = value;
            }
        }
        
        /// <remarks/>
        public ON_OFF_TYPE use_upper_limit {
            get {
                return this.use_upper_limitField;
            }
            set {
                this.use_upper_limitField = value;
            }
        }
        
        /// <remarks/>
        public SIMPLE_DATE_TIME_ENTRY upper_limit {
            get {
                return this.upper_limitField;
            }
            set {
                this.upper_limitField = value;
            }
        }
        
        /// <remarks/>
        public ON_OFF_TYPE use_lower_limit {
            get {
                return this.use_lower_limitField;
            }
            set {
                this.use_lower_limitField = value;
            }
        }
        
        /// <remarks/>
        public SIMPLE_DATE_TIME_ENTRY lower_limit {
            get {
                return this.lower_limitField;
            }
            set {
                this.lower_limitField = value;
            }
        }
        
        /// <remarks/>
        public DATE_TIME_INPUT_TYPE input {
            get {
                return this.inputField;
            }
            set {
                this.inputField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool inputSpecified {
            get {
                return this.inputFieldSpecified;
            }
            set {
                this.inputFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/panel_setting")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class SIMPLE_DATE_TIME_ENTRY {
        
        private int minuteField;
        
        private bool minuteFieldSpecified;
        
        private int hourField;
        
        private bool hourFieldSpecified;
        
        private int dayField;
        
        private int monthField;
        
        private int yearField;
        
        /// <remarks/>
        public int minute {
            get {
                return this.minuteField;
            }
            set {
                this.minuteField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool minuteSpecified {
            get {
                return this.minuteFieldSpecified;
            }
            set {
                this.minuteFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int hour {
            get {
                return this.hourField;
            }
            set {
                this.hourField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hourSpecified {
            get {
                return this.hourFieldSpecified;
            }
            set {
                this.hourFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int day {
            get {
                return this.dayField;
            }
            set {
                this.dayField = value;
            }
        }
        
        /// <remarks/>
        public int month {
            get {
                return this.monthField;
            }
            set {
                this.monthField = value;
            }
        }
        
        /// <remarks/>
        public int year {
            get {
                return this.yearField;
            }
            set {
                this.yearField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/panel_setting")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class WORKFLOW_UPDATE_INFORMATION_ENTRY {
        
        private WORKFLOW_IDENTIFICATION_INFORMATION_ENTRY identificationField;
        
        private WORKFLOW_INFORMATION_ENTRY informationField;
        
        /// <remarks/>
        public WORKFLOW_IDENTIFICATION_INFORMATION_ENTRY identification {
            get {
                return this.identificationField;
            }
            set {
                this.identificationField = value;
            }
        }
        
        /// <remarks/>
        public WORKFLOW_INFORMATION_ENTRY information {
            get {
                return this.informationField;
            }
            set {
                this.informationField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/panel_setting")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class WORKFLOW_IDENTIFICATION_INFORMATION_ENTRY {
        
        private int idField;
        
        private string passwordField;
        
        /// <remarks/>
        public int id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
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
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/panel_setting")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class WORKFLOW_ID_ERROR_INFORMATION_ENTRY {
        
        private int idField;
        
        private RESULT_CODE_TYPE resultField;
        
        /// <remarks/>
        public int id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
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
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/panel_setting")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class WORKFLOW_REFERENCE_ENTRY {
        
        private WORKFLOW_COMMON_ENTRY commonField;
        
        private ACCESS_PERMISSION_TYPE access_permissionField;
        
        /// <remarks/>
        public WORKFLOW_COMMON_ENTRY common {
            get {
                return this.commonField;
            }
            set {
                this.commonField = value;
            }
        }
        
        /// <remarks/>
        public ACCESS_PERMISSION_TYPE access_permission {
            get {
                return this.access_permissionField;
            }
            set {
                this.access_permissionField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/panel_setting")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class PANEL_PROGRAM_ERROR_INFORMATION_ENTRY {
        
        private int idField;
        
        private RESULT_CODE_TYPE resultField;
        
        /// <remarks/>
        public int id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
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
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/panel_setting")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class PANEL_PROGRAM_IDENTIFICATION_ENTRY {
        
        private int program_idField;
        
        private bool program_idFieldSpecified;
        
        private string nameField;
        
        private PANEL_CATEGORY_TYPE categoryField;
        
        private bool categoryFieldSpecified;
        
        private PANEL_PROGRAM_TYPE program_typeField;
        
        private bool program_typeFieldSpecified;
        
        /// <remarks/>
        public int program_id {
            get {
                return this.program_idField;
            }
            set {
                this.program_idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool program_idSpecified {
            get {
                return this.program_idFieldSpecified;
            }
            set {
                this.program_idFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        public PANEL_CATEGORY_TYPE category {
            get {
                return this.categoryField;
            }
            set {
                this.categoryField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool categorySpecified {
            get {
                return this.categoryFieldSpecified;
            }
            set {
                this.categoryFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public PANEL_PROGRAM_TYPE program_type {
            get {
                return this.program_typeField;
            }
            set {
                this.program_typeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool program_typeSpecified {
            get {
                return this.program_typeFieldSpecified;
            }
            set {
                this.program_typeFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/panel_setting")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class PANEL_PROGRAM_INFORMATION_ENTRY {
        
        private PANEL_PROGRAM_IDENTIFICATION_ENTRY identification_informationField;
        
        private PANEL_PROGRAM_JOB_SETTING_ENTRY job_settingField;
        
        /// <remarks/>
        public PANEL_PROGRAM_IDENTIFICATION_ENTRY identification_information {
            get {
                return this.identification_informationField;
            }
            set {
                this.identification_informationField = value;
            }
        }
        
        /// <remarks/>
        public PANEL_PROGRAM_JOB_SETTING_ENTRY job_setting {
            get {
                return this.job_settingField;
            }
            set {
                this.job_settingField = value;
            }
        }
    }

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/panel_setting")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ONE_TOUCH_KEY_ERROR_INFORMATION_ENTRY {
        
        private ONE_TOUCH_KEY_ENTRY informationField;
        
        private RESULT_CODE_TYPE resultField;
        
        /// <remarks/>
        public ONE_TOUCH_KEY_ENTRY information {
            get {
                return this.informationField;
            }
            set {
                this.informationField = value;
            }
        }
        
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

    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/panel_setting")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ONE_TOUCH_KEY_ENTRY {
        
        private int idField;
        
        private bool idFieldSpecified;
        
        private string nameField;
        
        private ONE_TOUCH_KEY_ADDRESS_ENTRY addressField;
        
        /// <remarks/>
        public int id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool idSpecified {
            get {
                return this.idFieldSpecified;
            }
            set {
                this.idFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        public ONE_TOUCH_KEY_ADDRESS_ENTRY address {
            get {
                return this.addressField;
            }
            set {
                this.addressField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/panel_setting")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ONE_TOUCH_KEY_ADDRESS_ENTRY {
        
        private int address_idField;
        
        private ADDRESS_TYPE address_typeField;
        
        private bool address_typeFieldSpecified;
        
        /// <remarks/>
        public int address_id {
            get {
                return this.address_idField;
            }
            set {
                this.address_idField = value;
            }
        }
        
        /// <remarks/>
        public ADDRESS_TYPE address_type {
            get {
                return this.address_typeField;
            }
            set {
                this.address_typeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool address_typeSpecified {
            get {
                return this.address_typeFieldSpecified;
            }
            set {
                this.address_typeFieldSpecified = value;
            }
        }
    }
}
