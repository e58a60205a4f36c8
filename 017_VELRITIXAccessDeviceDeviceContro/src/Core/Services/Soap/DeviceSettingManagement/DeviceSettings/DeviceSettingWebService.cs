namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    [System.Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    public class DEEP_SLEEP_SETTING_ENTRY {
        private STATE_SHIFT_PERMISSION networkField;
        private bool networkFieldSpecified;
        private STATE_SHIFT_PERMISSION usb_cableField;
        private bool usb_cableFieldSpecified;
        private STATE_SHIFT_PERMISSION ram_diskField;
        private bool ram_diskFieldSpecified;
        private STATE_SHIFT_PERMISSION ic_card_readerField;
        private bool ic_card_readerFieldSpecified;
        private STATE_SHIFT_PERMISSION option_nicField;
        private bool option_nicFieldSpecified;
        private STATE_SHIFT_PERMISSION faxField;
        private bool faxFieldSpecified;
        private STATE_SHIFT_PERMISSION parallelField;
        private bool parallelFieldSpecified;
        private STATE_SHIFT_PERMISSION hypas_applicationField;
        private bool hypas_applicationFieldSpecified;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool networkSpecified {
            get {
                return this.networkFieldSpecified;
            }
            set {
                this.networkFieldSpecified = value;
            }
        }

        public STATE_SHIFT_PERMISSION network {
            get {
                return this.networkField;
            }
            set {
                this.networkField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool usb_cableSpecified {
            get {
                return this.usb_cableFieldSpecified;
            }
            set {
                this.usb_cableFieldSpecified = value;
            }
        }

        public STATE_SHIFT_PERMISSION usb_cable {
            get {
                return this.usb_cableField;
            }
            set {
                this.usb_cableField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ram_diskSpecified {
            get {
                return this.ram_diskFieldSpecified;
            }
            set {
                this.ram_diskFieldSpecified = value;
            }
        }

        public STATE_SHIFT_PERMISSION ram_disk {
            get {
                return this.ram_diskField;
            }
            set {
                this.ram_diskField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ic_card_readerSpecified {
            get {
                return this.ic_card_readerFieldSpecified;
            }
            set {
                this.ic_card_readerFieldSpecified = value;
            }
        }

        public STATE_SHIFT_PERMISSION ic_card_reader {
            get {
                return this.ic_card_readerField;
            }
            set {
                this.ic_card_readerField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool option_nicSpecified {
            get {
                return this.option_nicFieldSpecified;
            }
            set {
                this.option_nicFieldSpecified = value;
            }
        }

        public STATE_SHIFT_PERMISSION option_nic {
            get {
                return this.option_nicField;
            }
            set {
                this.option_nicField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool faxSpecified {
            get {
                return this.faxFieldSpecified;
            }
            set {
                this.faxFieldSpecified = value;
            }
        }

        public STATE_SHIFT_PERMISSION fax {
            get {
                return this.faxField;
            }
            set {
                this.faxField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool parallelSpecified {
            get {
                return this.parallelFieldSpecified;
            }
            set {
                this.parallelFieldSpecified = value;
            }
        }

        public STATE_SHIFT_PERMISSION parallel {
            get {
                return this.parallelField;
            }
            set {
                this.parallelField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hypas_applicationSpecified {
            get {
                return this.hypas_applicationFieldSpecified;
            }
            set {
                this.hypas_applicationFieldSpecified = value;
            }
        }

        public STATE_SHIFT_PERMISSION hypas_application {
            get {
                return this.hypas_applicationField;
            }
            set {
                this.hypas_applicationField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    [System.Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    public class TIMER_SETTING_ENTRY {
        private ON_OFF_TYPE auto_error_clear_settingField;
        private bool auto_error_clear_settingFieldSpecified;
        private int error_clear_timer_settingField;
        private bool error_clear_timer_settingFieldSpecified;
        private ON_OFF_TYPE auto_sleep_settingField;
        private bool auto_sleep_settingFieldSpecified;
        private int sleep_timer_settingField;
        private bool sleep_timer_settingFieldSpecified;
        private int low_power_timer_settingField;
        private bool low_power_timer_settingFieldSpecified;
        private int interrupted_copy_timer_settingField;
        private bool interrupted_copy_timer_settingFieldSpecified;
        private ON_OFF_TYPE auto_job_skip_settingField;
        private bool auto_job_skip_settingFieldSpecified;
        private int auto_job_skip_timer_settingField;
        private bool auto_job_skip_timer_settingFieldSpecified;
        private OFF_MODE_TIMER_TYPE off_mode_timer_settingField;
        private bool off_mode_timer_settingFieldSpecified;
        private SLEEP_ACTION_TYPE sleep_action_settingField;
        private bool sleep_action_settingFieldSpecified;
        private DEEP_SLEEP_SETTING_ENTRY deep_sleep_settingField;
        private OFF_MODE_SETTING_ENTRY off_mode_settingField;
        private STATE_SHIFT_PERMISSION job_separator_sleep_action_settingField;
        private bool job_separator_sleep_action_settingFieldSpecified;
        private ENERGY_SAVING_ACTION_ENTRY energy_saving_actionField;
        private ENERGY_SAVING_TIMER_ENTRY[] energy_saving_timerField;
        private RECOVERY_MODE_TYPE recovery_modeField;
        private bool recovery_modeFieldSpecified;
        private ON_OFF_TYPE bam_modeField;
        private bool bam_modeFieldSpecified;
        private ON_OFF_TYPE off_mode_user_confirmationField;
        private bool off_mode_user_confirmationFieldSpecified;
        private ON_OFF_TYPE auto_job_cancel_settingField;
        private bool auto_job_cancel_settingFieldSpecified;
        private int auto_job_cancel_timer_settingField;
        private bool auto_job_cancel_timer_settingFieldSpecified;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool auto_error_clear_settingSpecified {
            get {
                return this.auto_error_clear_settingFieldSpecified;
            }
            set {
                this.auto_error_clear_settingFieldSpecified = value;
            }
        }

        public ON_OFF_TYPE auto_error_clear_setting {
            get {
                return this.auto_error_clear_settingField;
            }
            set {
                this.auto_error_clear_settingField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool error_clear_timer_settingSpecified {
            get {
                return this.error_clear_timer_settingFieldSpecified;
            }
            set {
                this.error_clear_timer_settingFieldSpecified = value;
            }
        }

        public int error_clear_timer_setting {
            get {
                return this.error_clear_timer_settingField;
            }
            set {
                this.error_clear_timer_settingField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool auto_sleep_settingSpecified {
            get {
                return this.auto_sleep_settingFieldSpecified;
            }
            set {
                this.auto_sleep_settingFieldSpecified = value;
            }
        }

        public ON_OFF_TYPE auto_sleep_setting {
            get {
                return this.auto_sleep_settingField;
            }
            set {
                this.auto_sleep_settingField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool sleep_timer_settingSpecified {
            get {
                return this.sleep_timer_settingFieldSpecified;
            }
            set {
                this.sleep_timer_settingFieldSpecified = value;
            }
        }

        public int sleep_timer_setting {
            get {
                return this.sleep_timer_settingField;
            }
            set {
                this.sleep_timer_settingField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool low_power_timer_settingSpecified {
            get {
                return this.low_power_timer_settingFieldSpecified;
            }
            set {
                this.low_power_timer_settingFieldSpecified = value;
            }
        }

        public int low_power_timer_setting {
            get {
                return this.low_power_timer_settingField;
            }
            set {
                this.low_power_timer_settingField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool interrupted_copy_timer_settingSpecified {
            get {
                return this.interrupted_copy_timer_settingFieldSpecified;
            }
            set {
                this.interrupted_copy_timer_settingFieldSpecified = value;
            }
        }

        public int interrupted_copy_timer_setting {
            get {
                return this.interrupted_copy_timer_settingField;
            }
            set {
                this.interrupted_copy_timer_settingField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool auto_job_skip_settingSpecified {
            get {
                return this.auto_job_skip_settingFieldSpecified;
            }
            set {
                this.auto_job_skip_settingFieldSpecified = value;
            }
        }

        public ON_OFF_TYPE auto_job_skip_setting {
            get {
                return this.auto_job_skip_settingField;
            }
            set {
                this.auto_job_skip_settingField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool auto_job_skip_timer_settingSpecified {
            get {
                return this.auto_job_skip_timer_settingFieldSpecified;
            }
            set {
                this.auto_job_skip_timer_settingFieldSpecified = value;
            }
        }

        public int auto_job_skip_timer_setting {
            get {
                return this.auto_job_skip_timer_settingField;
            }
            set {
                this.auto_job_skip_timer_settingField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool off_mode_timer_settingSpecified {
            get {
                return this.off_mode_timer_settingFieldSpecified;
            }
            set {
                this.off_mode_timer_settingFieldSpecified = value;
            }
        }

        public OFF_MODE_TIMER_TYPE off_mode_timer_setting {
            get {
                return this.off_mode_timer_settingField;
            }
            set {
                this.off_mode_timer_settingField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool sleep_action_settingSpecified {
            get {
                return this.sleep_action_settingFieldSpecified;
            }
            set {
                this.sleep_action_settingFieldSpecified = value;
            }
        }

        public SLEEP_ACTION_TYPE sleep_action_setting {
            get {
                return this.sleep_action_settingField;
            }
            set {
                this.sleep_action_settingField = value;
            }
        }

        public DEEP_SLEEP_SETTING_ENTRY deep_sleep_setting {
            get {
                return this.deep_sleep_settingField;
            }
            set {
                this.deep_sleep_settingField = value;
            }
        }

        public OFF_MODE_SETTING_ENTRY off_mode_setting {
            get {
                return this.off_mode_settingField;
            }
            set {
                this.off_mode_settingField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool job_separator_sleep_action_settingSpecified {
            get {
                return this.job_separator_sleep_action_settingFieldSpecified;
            }
            set {
                this.job_separator_sleep_action_settingFieldSpecified = value;
            }
        }

        public STATE_SHIFT_PERMISSION job_separator_sleep_action_setting {
            get {
                return this.job_separator_sleep_action_settingField;
            }
            set {
                this.job_separator_sleep_action_settingField = value;
            }
        }

        public ENERGY_SAVING_ACTION_ENTRY energy_saving_action {
            get {
                return this.energy_saving_actionField;
            }
            set {
                this.energy_saving_actionField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("energy_saving_timer")]
        public ENERGY_SAVING_TIMER_ENTRY[] energy_saving_timer {
            get {
                return this.energy_saving_timerField;
            }
            set {
                this.energy_saving_timerField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool recovery_modeSpecified {
            get {
                return this.recovery_modeFieldSpecified;
            }
            set {
                this.recovery_modeFieldSpecified = value;
            }
        }

        public RECOVERY_MODE_TYPE recovery_mode {
            get {
                return this.recovery_modeField;
            }
            set {
                this.recovery_modeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool bam_modeSpecified {
            get {
                return this.bam_modeFieldSpecified;
            }
            set {
                this.bam_modeFieldSpecified = value;
            }
        }

        public ON_OFF_TYPE bam_mode {
            get {
                return this.bam_modeField;
            }
            set {
                this.bam_modeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool off_mode_user_confirmationSpecified {
            get {
                return this.off_mode_user_confirmationFieldSpecified;
            }
            set {
                this.off_mode_user_confirmationFieldSpecified = value;
            }
        }

        public ON_OFF_TYPE off_mode_user_confirmation {
            get {
                return this.off_mode_user_confirmationField;
            }
            set {
                this.off_mode_user_confirmationField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool auto_job_cancel_settingSpecified {
            get {
                return this.auto_job_cancel_settingFieldSpecified;
            }
            set {
                this.auto_job_cancel_settingFieldSpecified = value;
            }
        }

        public ON_OFF_TYPE auto_job_cancel_setting {
            get {
                return this.auto_job_cancel_settingField;
            }
            set {
                this.auto_job_cancel_settingField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool auto_job_cancel_timer_settingSpecified {
            get {
                return this.auto_job_cancel_timer_settingFieldSpecified;
            }
            set {
                this.auto_job_cancel_timer_settingFieldSpecified = value;
            }
        }

        public int auto_job_cancel_timer_setting {
            get {
                return this.auto_job_cancel_timer_settingField;
            }
            set {
                this.auto_job_cancel_timer_settingField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    [System.Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    public class DATE_TIME_SETTING_ENTRY {
        private System.DateTime date_time_settingField;
        private bool date_time_settingFieldSpecified;
        private TIME_DISPLAY_TYPE display_settingField;
        private bool display_settingFieldSpecified;
        private ON_OFF_TYPE summer_time_settingField;
        private bool summer_time_settingFieldSpecified;
        private TIME_ZONE_TYPE time_zone_settingField;
        private bool time_zone_settingFieldSpecified;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool date_time_settingSpecified {
            get {
                return this.date_time_settingFieldSpecified;
            }
            set {
                this.date_time_settingFieldSpecified = value;
            }
        }

        public System.DateTime date_time_setting {
            get {
                return this.date_time_settingField;
            }
            set {
                this.date_time_settingField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool display_settingSpecified {
            get {
                return this.display_settingFieldSpecified;
            }
            set {
                this.display_settingFieldSpecified = value;
            }
        }

        public TIME_DISPLAY_TYPE display_setting {
            get {
                return this.display_settingField;
            }
            set {
                this.display_settingField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool summer_time_settingSpecified {
            get {
                return this.summer_time_settingFieldSpecified;
            }
            set {
                this.summer_time_settingFieldSpecified = value;
            }
        }

        public ON_OFF_TYPE summer_time_setting {
            get {
                return this.summer_time_settingField;
            }
            set {
                this.summer_time_settingField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool time_zone_settingSpecified {
            get {
                return this.time_zone_settingFieldSpecified;
            }
            set {
                this.time_zone_settingFieldSpecified = value;
            }
        }

        public TIME_ZONE_TYPE time_zone_setting {
            get {
                return this.time_zone_settingField;
            }
            set {
                this.time_zone_settingField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    [System.Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    public class OPTION_INTERFACE_SETTING_ENTRY {
        private ON_OFF_TYPE slot_1Field;
        private bool slot_1FieldSpecified;
        private ON_OFF_TYPE slot_2Field;
        private bool slot_2FieldSpecified;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool slot_1Specified {
            get {
                return this.slot_1FieldSpecified;
            }
            set {
                this.slot_1FieldSpecified = value;
            }
        }

        public ON_OFF_TYPE slot_1 {
            get {
                return this.slot_1Field;
            }
            set {
                this.slot_1Field = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool slot_2Specified {
            get {
                return this.slot_2FieldSpecified;
            }
            set {
                this.slot_2FieldSpecified = value;
            }
        }

        public ON_OFF_TYPE slot_2 {
            get {
                return this.slot_2Field;
            }
            set {
                this.slot_2Field = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    [System.Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    public class INTERFACE_BLOCK_SETTING_ENTRY {
        private ON_OFF_TYPE usb_host_settingField;
        private bool usb_host_settingFieldSpecified;
        private ON_OFF_TYPE usb_device_settingField;
        private bool usb_device_settingFieldSpecified;
        private OPTION_INTERFACE_SETTING_ENTRY option_interface_settingField;
        private ON_OFF_TYPE parallel_interface_settingField;
        private bool parallel_interface_settingFieldSpecified;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool usb_host_settingSpecified {
            get {
                return this.usb_host_settingFieldSpecified;
            }
            set {
                this.usb_host_settingFieldSpecified = value;
            }
        }

        public ON_OFF_TYPE usb_host_setting {
            get {
                return this.usb_host_settingField;
            }
            set {
                this.usb_host_settingField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool usb_device_settingSpecified {
            get {
                return this.usb_device_settingFieldSpecified;
            }
            set {
                this.usb_device_settingFieldSpecified = value;
            }
        }

        public ON_OFF_TYPE usb_device_setting {
            get {
                return this.usb_device_settingField;
            }
            set {
                this.usb_device_settingField = value;
            }
        }

        public OPTION_INTERFACE_SETTING_ENTRY option_interface_setting {
            get {
                return this.option_interface_settingField;
            }
            set {
                this.option_interface_settingField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool parallel_interface_settingSpecified {
            get {
                return this.parallel_interface_settingFieldSpecified;
            }
            set {
                this.parallel_interface_settingFieldSpecified = value;
            }
        }

        public ON_OFF_TYPE parallel_interface_setting {
            get {
                return this.parallel_interface_settingField;
            }
            set {
                this.parallel_interface_settingField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    [System.Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    public class COPIES_LIMIT_SETTING_ENTRY {
        private int copies_limitField;
        private bool copies_limitFieldSpecified;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool copies_limitSpecified {
            get {
                return this.copies_limitFieldSpecified;
            }
            set {
                this.copies_limitFieldSpecified = value;
            }
        }

        public int copies_limit {
            get {
                return this.copies_limitField;
            }
            set {
                this.copies_limitField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    [System.Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    public class AFTER_TREATMENT_NOTIFICATION_SETTING_ENTRY {
        private ON_OFF_TYPE duplexField;
        private bool duplexFieldSpecified;
        private ON_OFF_TYPE stapleField;
        private bool stapleFieldSpecified;
        private ON_OFF_TYPE punch_wasteField;
        private bool punch_wasteFieldSpecified;
        private ON_OFF_TYPE max_stapleField;
        private bool max_stapleFieldSpecified;
        private ON_OFF_TYPE staple_punch_prohibitField;
        private bool staple_punch_prohibitFieldSpecified;
        private ON_OFF_TYPE offset_one_page_documentsField;
        private bool offset_one_page_documentsFieldSpecified;
        private ON_OFF_TYPE offset_each_jobField;
        private bool offset_each_jobFieldSpecified;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool duplexSpecified {
            get {
                return this.duplexFieldSpecified;
            }
            set {
                this.duplexFieldSpecified = value;
            }
        }

        public ON_OFF_TYPE duplex {
            get {
                return this.duplexField;
            }
            set {
                this.duplexField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool stapleSpecified {
            get {
                return this.stapleFieldSpecified;
            }
            set {
                this.stapleFieldSpecified = value;
            }
        }

        public ON_OFF_TYPE staple {
            get {
                return this.stapleField;
            }
            set {
                this.stapleField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool punch_wasteSpecified {
            get {
                return this.punch_wasteFieldSpecified;
            }
            set {
                this.punch_wasteFieldSpecified = value;
            }
        }

        public ON_OFF_TYPE punch_waste {
            get {
                return this.punch_wasteField;
            }
            set {
                this.punch_wasteField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool max_stapleSpecified {
            get {
                return this.max_stapleFieldSpecified;
            }
            set {
                this.max_stapleFieldSpecified = value;
            }
        }

        public ON_OFF_TYPE max_staple {
            get {
                return this.max_stapleField;
            }
            set {
                this.max_stapleField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool staple_punch_prohibitSpecified {
            get {
                return this.staple_punch_prohibitFieldSpecified;
            }
            set {
                this.staple_punch_prohibitFieldSpecified = value;
            }
        }

        public ON_OFF_TYPE staple_punch_prohibit {
            get {
                return this.staple_punch_prohibitField;
            }
            set {
                this.staple_punch_prohibitField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool offset_one_page_documentsSpecified {
            get {
                return this.offset_one_page_documentsFieldSpecified;
            }
            set {
                this.offset_one_page_documentsFieldSpecified = value;
            }
        }

        public ON_OFF_TYPE offset_one_page_documents {
            get {
                return this.offset_one_page_documentsField;
            }
            set {
                this.offset_one_page_documentsField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool offset_each_jobSpecified {
            get {
                return this.offset_each_jobFieldSpecified;
            }
            set {
                this.offset_each_jobFieldSpecified = value;
            }
        }

        public ON_OFF_TYPE offset_each_job {
            get {
                return this.offset_each_jobField;
            }
            set {
                this.offset_each_jobField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    [System.Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    public class AUTO_COLOR_SELECT_SETTING_ENTRY {
        private int auto_color_selectField;
        private bool auto_color_selectFieldSpecified;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool auto_color_selectSpecified {
            get {
                return this.auto_color_selectFieldSpecified;
            }
            set {
                this.auto_color_selectFieldSpecified = value;
            }
        }

        public int auto_color_select {
            get {
                return this.auto_color_selectField;
            }
            set {
                this.auto_color_selectField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    [System.Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.6.1055.0")]
    public class BIN_ADJ_FOR_MONO_SCAN_SETTING_ENTRY {
        private MONO_BINARY_LEVEL_TYPE mono_binary_levelField;
        private bool mono_binary_levelFieldSpecified;
        private BACKGROUND_NOISE_REMOVAL_LEVEL_TYPE background_noise_removal_levelField;
        private bool background_noise_removal_levelFieldSpecified;

        public MONO_BINARY_LEVEL_TYPE mono_binary_level {
            get {
                return this.mono_binary_levelField;
            }
            set {
                this.mono_binary_levelField = value;
            }
        }

        public bool mono_binary_levelSpecified {
            get {
                return this.mono_binary_levelFieldSpecified;
            }
            set {
                this.mono_binary_levelFieldSpecified = value;
            }
        }

        public BACKGROUND_NOISE_REMOVAL_LEVEL_TYPE background_noise_removal_level {
            get {
                return this.background_noise_removal_levelField;
            }
            set {
                this.background_noise_removal_levelField = value;
            }
        }

        public bool background_noise_removal_levelSpecified {
            get {
                return this.background_noise_removal_levelFieldSpecified;
            }
            set {
                this.background_noise_removal_levelFieldSpecified = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    [System.Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    public class MAINTENANCE_TIME_SOON_DETECTION_SETTING_ENTRY {
        private ON_OFF_TYPE modeField;
        private bool modeFieldSpecified;
        private int detection_valueField;
        private bool detection_valueFieldSpecified;

        public ON_OFF_TYPE mode {
            get {
                return this.modeField;
            }
            set {
                this.modeField = value;
            }
        }

        public bool modeSpecified {
            get {
                return this.modeFieldSpecified;
            }
            set {
                this.modeFieldSpecified = value;
            }
        }

        public int detection_value {
            get {
                return this.detection_valueField;
            }
            set {
                this.detection_valueField = value;
            }
        }

        public bool detection_valueSpecified {
            get {
                return this.detection_valueFieldSpecified;
            }
            set {
                this.detection_valueFieldSpecified = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    [System.Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    public class WASTE_TONER_CONTAINER_NEAR_FULL_DETECT_ENTRY {
        private ON_OFF_TYPE waste_toner_container_near_full_detectField;
        private bool waste_toner_container_near_full_detectFieldSpecified;
        private int waste_toner_container_near_full_detect_levelField;
        private bool waste_toner_container_near_full_detect_levelFieldSpecified;
        private ON_OFF_TYPE waste_toner_container_near_full_detect_notificationField;
        private bool waste_toner_container_near_full_detect_notificationFieldSpecified;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool waste_toner_container_near_full_detectSpecified {
            get {
                return this.waste_toner_container_near_full_detectFieldSpecified;
            }
            set {
                this.waste_toner_container_near_full_detectFieldSpecified = value;
            }
        }

        public ON_OFF_TYPE waste_toner_container_near_full_detect {
            get {
                return this.waste_toner_container_near_full_detectField;
            }
            set {
                this.waste_toner_container_near_full_detectField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool waste_toner_container_near_full_detect_levelSpecified {
            get {
                return this.waste_toner_container_near_full_detect_levelFieldSpecified;
            }
            set {
                this.waste_toner_container_near_full_detect_levelFieldSpecified = value;
            }
        }

        public int waste_toner_container_near_full_detect_level {
            get {
                return this.waste_toner_container_near_full_detect_levelField;
            }
            set {
                this.waste_toner_container_near_full_detect_levelField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool waste_toner_container_near_full_detect_notificationSpecified {
            get {
                return this.waste_toner_container_near_full_detect_notificationFieldSpecified;
            }
            set {
                this.waste_toner_container_near_full_detect_notificationFieldSpecified = value;
            }
        }

        public ON_OFF_TYPE waste_toner_container_near_full_detect_notification {
            get {
                return this.waste_toner_container_near_full_detect_notificationField;
            }
            set {
                this.waste_toner_container_near_full_detect_notificationField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    [System.Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    public class LOW_TONER_DETECT_ENTRY {
        private ON_OFF_TYPE low_toner_detectField;
        private bool low_toner_detectFieldSpecified;
        private int low_toner_detect_levelField;
        private bool low_toner_detect_levelFieldSpecified;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool low_toner_detectSpecified {
            get {
                return this.low_toner_detectFieldSpecified;
            }
            set {
                this.low_toner_detectFieldSpecified = value;
            }
        }

        public ON_OFF_TYPE low_toner_detect {
            get {
                return this.low_toner_detectField;
            }
            set {
                this.low_toner_detectField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool low_toner_detect_levelSpecified {
            get {
                return this.low_toner_detect_levelFieldSpecified;
            }
            set {
                this.low_toner_detect_levelFieldSpecified = value;
            }
        }

        public int low_toner_detect_level {
            get {
                return this.low_toner_detect_levelField;
            }
            set {
                this.low_toner_detect_levelField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    public class IMAGE_BACKGROUND_DENSITY_ADJUSTMENT_ENTRY {
        private NONE_AUTO_MANUAL_TYPE auto_copy_density_adjustment_modeField;
        private bool auto_copy_density_adjustment_modeFieldSpecified;
        private ADJUST_LEVEL_TYPE manual_copy_density_adjustmentField;
        private bool manual_copy_density_adjustmentFieldSpecified;
        private NONE_AUTO_MANUAL_TYPE auto_scan_density_adjustment_modeField;
        private bool auto_scan_density_adjustment_modeFieldSpecified;
        private ADJUST_LEVEL_TYPE manual_scan_density_adjustmentField;
        private bool manual_scan_density_adjustmentFieldSpecified;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool auto_copy_density_adjustment_modeSpecified {
            get {
                return this.auto_copy_density_adjustment_modeFieldSpecified;
            }
            set {
                this.auto_copy_density_adjustment_modeFieldSpecified = value;
            }
        }
        
        public NONE_AUTO_MANUAL_TYPE auto_copy_density_adjustment_mode {
            get {
                return this.auto_copy_density_adjustment_modeField;
            }
            set {
                this.auto_copy_density_adjustment_modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool manual_copy_density_adjustmentSpecified {
            get {
                return this.manual_copy_density_adjustmentFieldSpecified;
            }
            set {
                this.manual_copy_density_adjustmentFieldSpecified = value;
            }
        }
        
        public ADJUST_LEVEL_TYPE manual_copy_density_adjustment {
            get {
                return this.manual_copy_density_adjustmentField;
            }
            set {
                this.manual_copy_density_adjustmentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool auto_scan_density_adjustment_modeSpecified {
            get {
                return this.auto_scan_density_adjustment_modeFieldSpecified;
            }
            set {
                this.auto_scan_density_adjustment_modeFieldSpecified = value;
            }
        }
        
        public NONE_AUTO_MANUAL_TYPE auto_scan_density_adjustment_mode {
            get {
                return this.auto_scan_density_adjustment_modeField;
            }
            set {
                this.auto_scan_density_adjustment_modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool manual_scan_density_adjustmentSpecified {
            get {
                return this.manual_scan_density_adjustmentFieldSpecified;
            }
            set {
                this.manual_scan_density_adjustmentFieldSpecified = value;
            }
        }
        
        public ADJUST_LEVEL_TYPE manual_scan_density_adjustment {
            get {
                return this.manual_scan_density_adjustmentField;
            }
            set {
                this.manual_scan_density_adjustmentField = value;
            }
        }
    }

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    [System.Serializable()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    public class IMAGE_DENSITY_ADJUSTMENT_ENTRY {
        private ADJUST_LEVEL_TYPE manual_copy_density_adjustmentField;
        private bool manual_copy_density_adjustmentFieldSpecified;
        private ADJUST_LEVEL_TYPE manual_scan_density_adjustmentField;
        private bool manual_scan_density_adjustmentFieldSpecified;
        private ADJUST_LEVEL_TYPE manual_fax_density_adjustmentField;
        private bool manual_fax_density_adjustmentFieldSpecified;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool manual_copy_density_adjustmentSpecified {
            get {
                return this.manual_copy_density_adjustmentFieldSpecified;
            }
            set {
                this.manual_copy_density_adjustmentFieldSpecified = value;
            }
        }

        public ADJUST_LEVEL_TYPE manual_copy_density_adjustment {
            get {
                return this.manual_copy_density_adjustmentField;
            }
            set {
                this.manual_copy_density_adjustmentField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool manual_scan_density_adjustmentSpecified {
            get {
                return this.manual_scan_density_adjustmentFieldSpecified;
            }
            set {
                this.manual_scan_density_adjustmentFieldSpecified = value;
            }
        }

        public ADJUST_LEVEL_TYPE manual_scan_density_adjustment {
            get {
                return this.manual_scan_density_adjustmentField;
            }
            set {
                this.manual_scan_density_adjustmentField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool manual_fax_density_adjustmentSpecified {
            get {
                return this.manual_fax_density_adjustmentFieldSpecified;
            }
            set {
                this.manual_fax_density_adjustmentFieldSpecified = value;
            }
        }

        public ADJUST_LEVEL_TYPE manual_fax_density_adjustment {
            get {
                return this.manual_fax_density_adjustmentField;
            }
            set {
                this.manual_fax_density_adjustmentField = value;
            }
        }
    }
}
