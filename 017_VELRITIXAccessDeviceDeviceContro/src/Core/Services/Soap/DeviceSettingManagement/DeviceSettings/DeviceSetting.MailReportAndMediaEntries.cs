#pragma warning disable 1591

namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public partial class EVENT_MAIL_SETTING_ENTRY {
        
        private int report_intervalField;
        
        private bool report_intervalFieldSpecified;
        
        private ON_OFF_TYPE paper_empty_settingField;
        
        private bool paper_empty_settingFieldSpecified;
        
        private ON_OFF_TYPE toner_low_settingField;
        
        private bool toner_low_settingFieldSpecified;
        
        private ON_OFF_TYPE toner_empty_settingField;
        
        private bool toner_empty_settingFieldSpecified;
        
        private ON_OFF_TYPE cover_open_settingField;
        
        private bool cover_open_settingFieldSpecified;
        
        private ON_OFF_TYPE paper_jam_settingField;
        
        private bool paper_jam_settingFieldSpecified;
        
        private ON_OFF_TYPE other_errors_settingField;
        
        private bool other_errors_settingFieldSpecified;
        
        private ON_OFF_TYPE near_full_waste_tonerField;
        
        private bool near_full_waste_tonerFieldSpecified;
        
        private ON_OFF_TYPE full_waste_tonerField;
        
        private bool full_waste_tonerFieldSpecified;
        
        private ON_OFF_TYPE sanitization_startField;
        
        private bool sanitization_startFieldSpecified;
        
        private ON_OFF_TYPE unsent_log_notificationField;
        
        private bool unsent_log_notificationFieldSpecified;
        
        private ON_OFF_TYPE detect_unknown_prog_tamperField;
        
        private bool detect_unknown_prog_tamperFieldSpecified;
        
        private ON_OFF_TYPE maintenance_time_soonField;
        
        private bool maintenance_time_soonFieldSpecified;
        
        private ON_OFF_TYPE maintenance_timeField;
        
        private bool maintenance_timeFieldSpecified;
        
        public int report_interval {
            get {
                return this.report_intervalField;
            }
            set {
                this.report_intervalField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool report_intervalSpecified {
            get {
                return this.report_intervalFieldSpecified;
            }
            set {
                this.report_intervalFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE paper_empty_setting {
            get {
                return this.paper_empty_settingField;
            }
            set {
                this.paper_empty_settingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool paper_empty_settingSpecified {
            get {
                return this.paper_empty_settingFieldSpecified;
            }
            set {
                this.paper_empty_settingFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE toner_low_setting {
            get {
                return this.toner_low_settingField;
            }
            set {
                this.toner_low_settingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool toner_low_settingSpecified {
            get {
                return this.toner_low_settingFieldSpecified;
            }
            set {
                this.toner_low_settingFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE toner_empty_setting {
            get {
                return this.toner_empty_settingField;
            }
            set {
                this.toner_empty_settingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool toner_empty_settingSpecified {
            get {
                return this.toner_empty_settingFieldSpecified;
            }
            set {
                this.toner_empty_settingFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE cover_open_setting {
            get {
                return this.cover_open_settingField;
            }
            set {
                this.cover_open_settingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool cover_open_settingSpecified {
            get {
                return this.cover_open_settingFieldSpecified;
            }
            set {
                this.cover_open_settingFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE paper_jam_setting {
            get {
                return this.paper_jam_settingField;
            }
            set {
                this.paper_jam_settingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool paper_jam_settingSpecified {
            get {
                return this.paper_jam_settingFieldSpecified;
            }
            set {
                this.paper_jam_settingFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE other_errors_setting {
            get {
                return this.other_errors_settingField;
            }
            set {
                this.other_errors_settingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool other_errors_settingSpecified {
            get {
                return this.other_errors_settingFieldSpecified;
            }
            set {
                this.other_errors_settingFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE near_full_waste_toner {
            get {
                return this.near_full_waste_tonerField;
            }
            set {
                this.near_full_waste_tonerField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool near_full_waste_tonerSpecified {
            get {
                return this.near_full_waste_tonerFieldSpecified;
            }
            set {
                this.near_full_waste_tonerFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE full_waste_toner {
            get {
                return this.full_waste_tonerField;
            }
            set {
                this.full_waste_tonerField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool full_waste_tonerSpecified {
            get {
                return this.full_waste_tonerFieldSpecified;
            }
            set {
                this.full_waste_tonerFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE sanitization_start {
            get {
                return this.sanitization_startField;
            }
            set {
                this.sanitization_startField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool sanitization_startSpecified {
            get {
                return this.sanitization_startFieldSpecified;
            }
            set {
                this.sanitization_startFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE unsent_log_notification {
            get {
                return this.unsent_log_notificationField;
            }
            set {
                this.unsent_log_notificationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool unsent_log_notificationSpecified {
            get {
                return this.unsent_log_notificationFieldSpecified;
            }
            set {
                this.unsent_log_notificationFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE detect_unknown_prog_tamper {
            get {
                return this.detect_unknown_prog_tamperField;
            }
            set {
                this.detect_unknown_prog_tamperField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool detect_unknown_prog_tamperSpecified {
            get {
                return this.detect_unknown_prog_tamperFieldSpecified;
            }
            set {
                this.detect_unknown_prog_tamperFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("maintenance_time_soon")]
        public ON_OFF_TYPE maintenance_time_soon {
            get {
                return this.maintenance_time_soonField;
            }
            set {
                this.maintenance_time_soonField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maintenance_time_soonSpecified {
            get {
                return this.maintenance_time_soonFieldSpecified;
            }
            set {
                this.maintenance_time_soonFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("maintenance_time")]
        public ON_OFF_TYPE maintenance_time {
            get {
                return this.maintenance_timeField;
            }
            set {
                this.maintenance_timeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maintenance_timeSpecified {
            get {
                return this.maintenance_timeFieldSpecified;
            }
            set {
                this.maintenance_timeFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public partial class REPORT_MAIL_SETTING_ENTRY {
        
        private string titleField;
        
        private string e_mail_addressField;
        
        private EVENT_MAIL_SETTING_ENTRY event_mail_settingField;
        
        private SCHEDULED_REPORT_MAIL_SETTING_ENTRY scheduled_report_settingField;
        
        public string title {
            get {
                return this.titleField;
            }
            set {
                this.titleField = value;
            }
        }
        
        public string e_mail_address {
            get {
                return this.e_mail_addressField;
            }
            set {
                this.e_mail_addressField = value;
            }
        }
        
        public EVENT_MAIL_SETTING_ENTRY event_mail_setting {
            get {
                return this.event_mail_settingField;
            }
            set {
                this.event_mail_settingField = value;
            }
        }
        
        public SCHEDULED_REPORT_MAIL_SETTING_ENTRY scheduled_report_setting {
            get {
                return this.scheduled_report_settingField;
            }
            set {
                this.scheduled_report_settingField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public partial class MAINTENANCE_MAIL_SETTING_ENTRY {
        
        private string product_idField;
        
        private string destinationField;
        
        private string titleField;
        
        private MAIL_SENDING_INTERVAL_SETTING_ENTRY mail_sending_intervalField;
        
        public string product_id {
            get {
                return this.product_idField;
            }
            set {
                this.product_idField = value;
            }
        }
        
        public string destination {
            get {
                return this.destinationField;
            }
            set {
                this.destinationField = value;
            }
        }
        
        public string title {
            get {
                return this.titleField;
            }
            set {
                this.titleField = value;
            }
        }
        
        public MAIL_SENDING_INTERVAL_SETTING_ENTRY mail_sending_interval {
            get {
                return this.mail_sending_intervalField;
            }
            set {
                this.mail_sending_intervalField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public partial class JOB_END_REPORT_SETTING_ENTRY {
        
        private ON_OFF_TYPE attached_sending_image_settingField;
        
        private bool attached_sending_image_settingFieldSpecified;
        
        public ON_OFF_TYPE attached_sending_image_setting {
            get {
                return this.attached_sending_image_settingField;
            }
            set {
                this.attached_sending_image_settingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool attached_sending_image_settingSpecified {
            get {
                return this.attached_sending_image_settingFieldSpecified;
            }
            set {
                this.attached_sending_image_settingFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public partial class RECEIVING_RESULT_REPORT_SETTING_ENTRY {
        
        private RECEIVING_REPORT_TYPE result_report_settingField;
        
        private bool result_report_settingFieldSpecified;
        
        private REPORT_METHOD_TYPE report_method_settingField;
        
        private bool report_method_settingFieldSpecified;
        
        private string destinationField;
        
        public RECEIVING_REPORT_TYPE result_report_setting {
            get {
                return this.result_report_settingField;
            }
            set {
                this.result_report_settingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool result_report_settingSpecified {
            get {
                return this.result_report_settingFieldSpecified;
            }
            set {
                this.result_report_settingFieldSpecified = value;
            }
        }
        
        public REPORT_METHOD_TYPE report_method_setting {
            get {
                return this.report_method_settingField;
            }
            set {
                this.report_method_settingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool report_method_settingSpecified {
            get {
                return this.report_method_settingFieldSpecified;
            }
            set {
                this.report_method_settingFieldSpecified = value;
            }
        }
        
        public string destination {
            get {
                return this.destinationField;
            }
            set {
                this.destinationField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public partial class FAX_IFAX_SENDING_RESULT_REPORT_SETTING_ENTRY {
        
        private FAX_SENDING_REPORT_TYPE result_report_settingField;
        
        private bool result_report_settingFieldSpecified;
        
        private ON_OFF_TYPE sending_image_attachingField;
        
        private bool sending_image_attachingFieldSpecified;
        
        private ATTACHMENT_IMAGE_SETTING_TYPE attachment_image_settingField;
        
        private bool attachment_image_settingFieldSpecified;
        
        private ATTACHMENT_PAGE_SETTING_TYPE attachment_page_settingField;
        
        private bool attachment_page_settingFieldSpecified;
        
        public FAX_SENDING_REPORT_TYPE result_report_setting {
            get {
                return this.result_report_settingField;
            }
            set {
                this.result_report_settingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool result_report_settingSpecified {
            get {
                return this.result_report_settingFieldSpecified;
            }
            set {
                this.result_report_settingFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE sending_image_attaching {
            get {
                return this.sending_image_attachingField;
            }
            set {
                this.sending_image_attachingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool sending_image_attachingSpecified {
            get {
                return this.sending_image_attachingFieldSpecified;
            }
            set {
                this.sending_image_attachingFieldSpecified = value;
            }
        }
        
        public ATTACHMENT_IMAGE_SETTING_TYPE attachment_image_setting {
            get {
                return this.attachment_image_settingField;
            }
            set {
                this.attachment_image_settingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool attachment_image_settingSpecified {
            get {
                return this.attachment_image_settingFieldSpecified;
            }
            set {
                this.attachment_image_settingFieldSpecified = value;
            }
        }
        
        public ATTACHMENT_PAGE_SETTING_TYPE attachment_page_setting {
            get {
                return this.attachment_page_settingField;
            }
            set {
                this.attachment_page_settingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool attachment_page_settingSpecified {
            get {
                return this.attachment_page_settingFieldSpecified;
            }
            set {
                this.attachment_page_settingFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public partial class SENDING_RESULT_REPORT_SETTING_ENTRY {
        
        private FAX_IFAX_SENDING_RESULT_REPORT_SETTING_ENTRY fax_ifax_sending_result_report_settingField;
        
        private SENDING_REPORT_TYPE others_result_report_settingField;
        
        private bool others_result_report_settingFieldSpecified;
        
        private CANCEL_ACTION_SETTING_TYPE cancel_action_settingField;
        
        private bool cancel_action_settingFieldSpecified;
        
        private DESTINATION_INDICATION_RULE_TYPE destination_indication_ruleField;
        
        private bool destination_indication_ruleFieldSpecified;
        
        public FAX_IFAX_SENDING_RESULT_REPORT_SETTING_ENTRY fax_ifax_sending_result_report_setting {
            get {
                return this.fax_ifax_sending_result_report_settingField;
            }
            set {
                this.fax_ifax_sending_result_report_settingField = value;
            }
        }
        
        public SENDING_REPORT_TYPE others_result_report_setting {
            get {
                return this.others_result_report_settingField;
            }
            set {
                this.others_result_report_settingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool others_result_report_settingSpecified {
            get {
                return this.others_result_report_settingFieldSpecified;
            }
            set {
                this.others_result_report_settingFieldSpecified = value;
            }
        }
        
        public CANCEL_ACTION_SETTING_TYPE cancel_action_setting {
            get {
                return this.cancel_action_settingField;
            }
            set {
                this.cancel_action_settingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool cancel_action_settingSpecified {
            get {
                return this.cancel_action_settingFieldSpecified;
            }
            set {
                this.cancel_action_settingFieldSpecified = value;
            }
        }
        
        public DESTINATION_INDICATION_RULE_TYPE destination_indication_rule {
            get {
                return this.destination_indication_ruleField;
            }
            set {
                this.destination_indication_ruleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool destination_indication_ruleSpecified {
            get {
                return this.destination_indication_ruleFieldSpecified;
            }
            set {
                this.destination_indication_ruleFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public partial class REPORT_SETTING_ENTRY {
        
        private ON_OFF_TYPE fax_sending_administration_report_settingField;
        
        private bool fax_sending_administration_report_settingFieldSpecified;
        
        private ON_OFF_TYPE fax_receiving_administration_report_settingField;
        
        private bool fax_receiving_administration_report_settingFieldSpecified;
        
        private SENDING_RESULT_REPORT_SETTING_ENTRY sending_result_report_settingField;
        
        private RECEIVING_RESULT_REPORT_SETTING_ENTRY receiving_result_report_settingField;
        
        private JOB_END_REPORT_SETTING_ENTRY job_end_report_settingField;
        
        private MAINTENANCE_MAIL_SETTING_ENTRY maintenance_mail_settingField;
        
        private REPORT_MAIL_SETTING_ENTRY[] report_mail_settingField;
        
        public ON_OFF_TYPE fax_sending_administration_report_setting {
            get {
                return this.fax_sending_administration_report_settingField;
            }
            set {
                this.fax_sending_administration_report_settingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool fax_sending_administration_report_settingSpecified {
            get {
                return this.fax_sending_administration_report_settingFieldSpecified;
            }
            set {
                this.fax_sending_administration_report_settingFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE fax_receiving_administration_report_setting {
            get {
                return this.fax_receiving_administration_report_settingField;
            }
            set {
                this.fax_receiving_administration_report_settingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool fax_receiving_administration_report_settingSpecified {
            get {
                return this.fax_receiving_administration_report_settingFieldSpecified;
            }
            set {
                this.fax_receiving_administration_report_settingFieldSpecified = value;
            }
        }
        
        public SENDING_RESULT_REPORT_SETTING_ENTRY sending_result_report_setting {
            get {
                return this.sending_result_report_settingField;
            }
            set {
                this.sending_result_report_settingField = value;
            }
        }
        
        public RECEIVING_RESULT_REPORT_SETTING_ENTRY receiving_result_report_setting {
            get {
                return this.receiving_result_report_settingField;
            }
            set {
                this.receiving_result_report_settingField = value;
            }
        }
        
        public JOB_END_REPORT_SETTING_ENTRY job_end_report_setting {
            get {
                return this.job_end_report_settingField;
            }
            set {
                this.job_end_report_settingField = value;
            }
        }
        
        public MAINTENANCE_MAIL_SETTING_ENTRY maintenance_mail_setting {
            get {
                return this.maintenance_mail_settingField;
            }
            set {
                this.maintenance_mail_settingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("report_mail_setting")]
        public REPORT_MAIL_SETTING_ENTRY[] report_mail_setting {
            get {
                return this.report_mail_settingField;
            }
            set {
                this.report_mail_settingField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public partial class SEND_SETTING_ENTRY {
        
        private ON_OFF_TYPE address_check_display_settingField;
        
        private bool address_check_display_settingFieldSpecified;
        
        private ON_OFF_TYPE entry_check_for_new_destField;
        
        private bool entry_check_for_new_destFieldSpecified;
        
        private ON_OFF_TYPE ten_keyField;
        
        private bool ten_keyFieldSpecified;
        
        private SEND_DEFAULT_SCREEN_TYPE send_default_screenField;
        
        private bool send_default_screenFieldSpecified;
        
        private ON_OFF_TYPE destination_direct_inputField;
        
        private bool destination_direct_inputFieldSpecified;
        
        private ON_OFF_TYPE destination_recallField;
        
        private bool destination_recallFieldSpecified;
        
        private ON_OFF_TYPE banner_scan_performing_settingField;
        
        private bool banner_scan_performing_settingFieldSpecified;
        
        private ON_OFF_TYPE multi_destination_deliveryField;
        
        private bool multi_destination_deliveryFieldSpecified;
        
        private ON_OFF_TYPE destination_history_usage_settingField;
        
        private bool destination_history_usage_settingFieldSpecified;
        
        private ON_OFF_TYPE setting_check_for_new_destField;
        
        private bool setting_check_for_new_destFieldSpecified;
        
        public ON_OFF_TYPE address_check_display_setting {
            get {
                return this.address_check_display_settingField;
            }
            set {
                this.address_check_display_settingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool address_check_display_settingSpecified {
            get {
                return this.address_check_display_settingFieldSpecified;
            }
            set {
                this.address_check_display_settingFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE entry_check_for_new_dest {
            get {
                return this.entry_check_for_new_destField;
            }
            set {
                this.entry_check_for_new_destField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool entry_check_for_new_destSpecified {
            get {
                return this.entry_check_for_new_destFieldSpecified;
            }
            set {
                this.entry_check_for_new_destFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE ten_key_ {
            get {
                return this.ten_keyField;
            }
            set {
                this.ten_keyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ten_key_Specified {
            get {
                return this.ten_keyFieldSpecified;
            }
            set {
                this.ten_keyFieldSpecified = value;
            }
        }
        
        public SEND_DEFAULT_SCREEN_TYPE send_default_screen {
            get {
                return this.send_default_screenField;
            }
            set {
                this.send_default_screenField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool send_default_screenSpecified {
            get {
                return this.send_default_screenFieldSpecified;
            }
            set {
                this.send_default_screenFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE destination_direct_input {
            get {
                return this.destination_direct_inputField;
            }
            set {
                this.destination_direct_inputField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool destination_direct_inputSpecified {
            get {
                return this.destination_direct_inputFieldSpecified;
            }
            set {
                this.destination_direct_inputFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE destination_recall {
            get {
                return this.destination_recallField;
            }
            set {
                this.destination_recallField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool destination_recallSpecified {
            get {
                return this.destination_recallFieldSpecified;
            }
            set {
                this.destination_recallFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE banner_scan_performing_setting {
            get {
                return this.banner_scan_performing_settingField;
            }
            set {
                this.banner_scan_performing_settingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool banner_scan_performing_settingSpecified {
            get {
                return this.banner_scan_performing_settingFieldSpecified;
            }
            set {
                this.banner_scan_performing_settingFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE multi_destination_delivery {
            get {
                return this.multi_destination_deliveryField;
            }
            set {
                this.multi_destination_deliveryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool multi_destination_deliverySpecified {
            get {
                return this.multi_destination_deliveryFieldSpecified;
            }
            set {
                this.multi_destination_deliveryFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE destination_history_usage_setting {
            get {
                return this.destination_history_usage_settingField;
            }
            set {
                this.destination_history_usage_settingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool destination_history_usage_settingSpecified {
            get {
                return this.destination_history_usage_settingFieldSpecified;
            }
            set {
                this.destination_history_usage_settingFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE setting_check_for_new_dest {
            get {
                return this.setting_check_for_new_destField;
            }
            set {
                this.setting_check_for_new_destField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool setting_check_for_new_destSpecified {
            get {
                return this.setting_check_for_new_destFieldSpecified;
            }
            set {
                this.setting_check_for_new_destFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public partial class CASSETTE_PAPER_SETTING_CONFIRMATION_ENTRY {
        
        private CASSETTE_TYPE cassette_typeField;
        
        private bool cassette_typeFieldSpecified;
        
        private ON_OFF_TYPE setting_confirmationField;
        
        private bool setting_confirmationFieldSpecified;
        
        public CASSETTE_TYPE cassette_type {
            get {
                return this.cassette_typeField;
            }
            set {
                this.cassette_typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool cassette_typeSpecified {
            get {
                return this.cassette_typeFieldSpecified;
            }
            set {
                this.cassette_typeFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE setting_confirmation {
            get {
                return this.setting_confirmationField;
            }
            set {
                this.setting_confirmationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool setting_confirmationSpecified {
            get {
                return this.setting_confirmationFieldSpecified;
            }
            set {
                this.setting_confirmationFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public partial class COVER_PAGE_ENTRY {
        
        private CASSETTE_TYPE cover_page_cassetteField;
        
        private bool cover_page_cassetteFieldSpecified;
        
        private bool front_cover_page_cassetteFieldSpecified;
        
        private bool back_cover_page_cassetteFieldSpecified;
        
        public CASSETTE_TYPE cover_page_cassette {
            get {
                return this.cover_page_cassetteField;
            }
            set {
                this.cover_page_cassetteField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool cover_page_cassetteSpecified {
            get {
                return this.cover_page_cassetteFieldSpecified;
            }
            set {
                this.cover_page_cassetteFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool front_cover_page_cassetteSpecified {
            get {
                return this.front_cover_page_cassetteFieldSpecified;
            }
            set {
                this.front_cover_page_cassetteFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool back_cover_page_cassetteSpecified {
            get {
                return this.back_cover_page_cassetteFieldSpecified;
            }
            set {
                this.back_cover_page_cassetteFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public partial class MEDIA_TYPE_ATTRIBUTE_ENTRY {
        
        private MEDIA_TYPE media_typeField;
        
        private bool media_typeFieldSpecified;
        
        private string name_attributeField;
        
        private MEDIA_WEIGHT_TYPE weight_attributeField;
        
        private bool weight_attributeFieldSpecified;
        
        private MEDIA_DUPLEX_TYPE duplex_attributeField;
        
        private bool duplex_attributeFieldSpecified;
        
        private int density_attributeField;
        
        private bool density_attributeFieldSpecified;
        
        public MEDIA_TYPE media_type {
            get {
                return this.media_typeField;
            }
            set {
                this.media_typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool media_typeSpecified {
            get {
                return this.media_typeFieldSpecified;
            }
            set {
                this.media_typeFieldSpecified = value;
            }
        }
        
        public string name_attribute {
            get {
                return this.name_attributeField;
            }
            set {
                this.name_attributeField = value;
            }
        }
        
        public MEDIA_WEIGHT_TYPE weight_attribute {
            get {
                return this.weight_attributeField;
            }
            set {
                this.weight_attributeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool weight_attributeSpecified {
            get {
                return this.weight_attributeFieldSpecified;
            }
            set {
                this.weight_attributeFieldSpecified = value;
            }
        }
        
        public MEDIA_DUPLEX_TYPE duplex_attribute {
            get {
                return this.duplex_attributeField;
            }
            set {
                this.duplex_attributeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool duplex_attributeSpecified {
            get {
                return this.duplex_attributeFieldSpecified;
            }
            set {
                this.duplex_attributeFieldSpecified = value;
            }
        }
        
        public int density_attribute {
            get {
                return this.density_attributeField;
            }
            set {
                this.density_attributeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool density_attributeSpecified {
            get {
                return this.density_attributeFieldSpecified;
            }
            set {
                this.density_attributeFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public partial class CASSETTE_MEDIA_INFORMATION_ENTRY {
        
        private CASSETTE_TYPE cassette_typeField;
        
        private bool cassette_typeFieldSpecified;
        
        private MEDIA_SIZE_TYPE media_sizeField;
        
        private MEDIA_SIZE_TYPE media_size_knvField;
        
        private bool media_sizeFieldSpecified;
        
        private bool media_size_knvFieldSpecified;
        
        private MEDIA_TYPE media_typeField;
        
        private bool media_typeFieldSpecified;
        
        private CUSTOM_MEDIA_SIZE_ENTRY custom_inputField;
        
        public CASSETTE_TYPE cassette_type {
            get {
                return this.cassette_typeField;
            }
            set {
                this.cassette_typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool cassette_typeSpecified {
            get {
                return this.cassette_typeFieldSpecified;
            }
            set {
                this.cassette_typeFieldSpecified = value;
            }
        }
        
        public MEDIA_SIZE_TYPE media_size {
            get {
                return this.media_sizeField;
            }
            set {
                this.media_sizeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool media_sizeSpecified {
            get {
                return this.media_sizeFieldSpecified;
            }
            set {
                this.media_sizeFieldSpecified = value;
            }
        }
        
        public MEDIA_SIZE_TYPE media_size_knv {
            get {
                return this.media_size_knvField;
            }
            set {
                this.media_size_knvField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool media_size_knvSpecified {
            get {
                return this.media_size_knvFieldSpecified;
            }
            set {
                this.media_size_knvFieldSpecified = value;
            }
        }
        
        public MEDIA_TYPE media_type {
            get {
                return this.media_typeField;
            }
            set {
                this.media_typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool media_typeSpecified {
            get {
                return this.media_typeFieldSpecified;
            }
            set {
                this.media_typeFieldSpecified = value;
            }
        }
        
        public CUSTOM_MEDIA_SIZE_ENTRY custom_input {
            get {
                return this.custom_inputField;
            }
            set {
                this.custom_inputField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public partial class CUSTOM_MEDIA_SIZE_ENTRY {
        
        private int widthField;
        
        private bool widthFieldSpecified;
        
        private int heightField;
        
        private bool heightFieldSpecified;
        
        public int width {
            get {
                return this.widthField;
            }
            set {
                this.widthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool widthSpecified {
            get {
                return this.widthFieldSpecified;
            }
            set {
                this.widthFieldSpecified = value;
            }
        }
        
        public int height {
            get {
                return this.heightField;
            }
            set {
                this.heightField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool heightSpecified {
            get {
                return this.heightFieldSpecified;
            }
            set {
                this.heightFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public partial class AUTO_MEDIA_TYPE_ENTRY {
        
        private MEDIA_TYPE full_color_auto_media_typeField;
        
        private bool full_color_auto_media_typeFieldSpecified;
        
        private MEDIA_TYPE monochrome_auto_media_typeField;
        
        private bool monochrome_auto_media_typeFieldSpecified;
        
        public MEDIA_TYPE full_color_auto_media_type {
            get {
                return this.full_color_auto_media_typeField;
            }
            set {
                this.full_color_auto_media_typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool full_color_auto_media_typeSpecified {
            get {
                return this.full_color_auto_media_typeFieldSpecified;
            }
            set {
                this.full_color_auto_media_typeFieldSpecified = value;
            }
        }
        
        public MEDIA_TYPE monochrome_auto_media_type {
            get {
                return this.monochrome_auto_media_typeField;
            }
            set {
                this.monochrome_auto_media_typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool monochrome_auto_media_typeSpecified {
            get {
                return this.monochrome_auto_media_typeFieldSpecified;
            }
            set {
                this.monochrome_auto_media_typeFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    [System.ComponentModel.TypeConverterAttribute(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public partial class CASSETTE_GROUP_SETTING_ENTRY {
        
        private string[] group_settingField;
        
        [System.Xml.Serialization.XmlElementAttribute("group_setting")]
        public string[] group_setting {
            get {
                return this.group_settingField;
            }
            set {
                this.group_settingField = value;
            }
        }
    }
}

#pragma warning restore 1591
