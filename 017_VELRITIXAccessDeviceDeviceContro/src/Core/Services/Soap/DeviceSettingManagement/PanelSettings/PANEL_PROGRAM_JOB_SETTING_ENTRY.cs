namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PANEL_PROGRAM_JOB_SETTING_ENTRY
    {
        private JOB_NAME_ENTRY job_nameField;
        private JOB_FINISH_NOTICE_ENTRY job_finish_noticeField;
        private PRIORITY_OVERRIDE_SETTING_TYPE priority_override_settingField;
        private bool priority_override_settingFieldSpecified;
        private SCAN_SETTING_ENTRY scan_settingField;
        private PRINT_SETTING_ENTRY print_settingField;
        private BATES_STAMP_ENTRY bates_stampField;
        private IMAGE_EDIT_SETTING_ENTRY image_edit_settingField;
        private FILE_SETTING_ENTRY file_settingField;
        private COPY_SETTING_ENTRY copy_settingField;
        private FINISHING_PROCESS_SETTING_ENTRY finishing_process_settingField;
        private SEND_SETTING_ENTRY send_settingField;
        private SEND_AND_STORE_SETTING_ENTRY send_and_store_settingField;
        private TIMER_SEND_SETTING_ENTRY timer_send_settingField;
        private RECEPTION_SETTING_ENTRY reception_settingField;
        private SEND_AND_PRINT_SETTING_ENTRY send_and_print_settingField;
        private ON_OFF_TYPE auto_file_deletionField;
        private bool auto_file_deletionFieldSpecified;
        private FILE_REGISTER_SETTING_ENTRY file_register_settingField;
        private JOB_CHILD_ELEMENT_ENTRY job_child_element_settingField;
        private SENDING_REPORT_TYPE result_report_settingField;
        private bool result_report_settingFieldSpecified;
        private ON_OFF_TYPE display_sending_file_sizeField;
        private bool display_sending_file_sizeFieldSpecified;
        private OUTPUT_CUSTOM_RANGE_SETTING_ENTRY custom_range_settingField;
        private SILENT_MODE_TYPE silent_modeField;
        private bool silent_modeFieldSpecified;
        public JOB_NAME_ENTRY job_name
        {
            get
            {
                return this.job_nameField;
            }
            set
            {
                this.job_nameField = value;
            }
        }
        public JOB_FINISH_NOTICE_ENTRY job_finish_notice
        {
            get
            {
                return this.job_finish_noticeField;
            }
            set
            {
                this.job_finish_noticeField = value;
            }
        }
        public PRIORITY_OVERRIDE_SETTING_TYPE priority_override_setting
        {
            get
            {
                return this.priority_override_settingField;
            }
            set
            {
                this.priority_override_settingField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool priority_override_settingSpecified
        {
            get
            {
                return this.priority_override_settingFieldSpecified;
            }
            set
            {
                this.priority_override_settingFieldSpecified = value;
            }
        }
        public SCAN_SETTING_ENTRY scan_setting
        {
            get
            {
                return this.scan_settingField;
            }
            set
            {
                this.scan_settingField = value;
            }
        }
        public PRINT_SETTING_ENTRY print_setting
        {
            get
            {
                return this.print_settingField;
            }
            set
            {
                this.print_settingField = value;
            }
        }
        public BATES_STAMP_ENTRY bates_stamp
        {
            get
            {
                return this.bates_stampField;
            }
            set
            {
                this.bates_stampField = value;
            }
        }
        public IMAGE_EDIT_SETTING_ENTRY image_edit_setting
        {
            get
            {
                return this.image_edit_settingField;
            }
            set
            {
                this.image_edit_settingField = value;
            }
        }
        public FILE_SETTING_ENTRY file_setting
        {
            get
            {
                return this.file_settingField;
            }
            set
            {
                this.file_settingField = value;
            }
        }
        public COPY_SETTING_ENTRY copy_setting
        {
            get
            {
                return this.copy_settingField;
            }
            set
            {
                this.copy_settingField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute()]
        public FINISHING_PROCESS_SETTING_ENTRY finishing_process_setting
        {
            get
            {
                return this.finishing_process_settingField;
            }
            set
            {
                this.finishing_process_settingField = value;
            }
        }
        public SEND_SETTING_ENTRY send_setting
        {
            get
            {
                return this.send_settingField;
            }
            set
            {
                this.send_settingField = value;
            }
        }
        public SEND_AND_STORE_SETTING_ENTRY send_and_store_setting
        {
            get
            {
                return this.send_and_store_settingField;
            }
            set
            {
                this.send_and_store_settingField = value;
            }
        }
        public TIMER_SEND_SETTING_ENTRY timer_send_setting
        {
            get
            {
                return this.timer_send_settingField;
            }
            set
            {
                this.timer_send_settingField = value;
            }
        }
        public RECEPTION_SETTING_ENTRY reception_setting
        {
            get
            {
                return this.reception_settingField;
            }
            set
            {
                this.reception_settingField = value;
            }
        }
        public SEND_AND_PRINT_SETTING_ENTRY send_and_print_setting
        {
            get
            {
                return this.send_and_print_settingField;
            }
            set
            {
                this.send_and_print_settingField = value;
            }
        }
        public ON_OFF_TYPE auto_file_deletion
        {
            get
            {
                return this.auto_file_deletionField;
            }
            set
            {
                this.auto_file_deletionField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool auto_file_deletionSpecified
        {
            get
            {
                return this.auto_file_deletionFieldSpecified;
            }
            set
            {
                this.auto_file_deletionFieldSpecified = value;
            }
        }
        public FILE_REGISTER_SETTING_ENTRY file_register_setting
        {
            get
            {
                return this.file_register_settingField;
            }
            set
            {
                this.file_register_settingField = value;
            }
        }
        public JOB_CHILD_ELEMENT_ENTRY job_child_element_setting
        {
            get
            {
                return this.job_child_element_settingField;
            }
            set
            {
                this.job_child_element_settingField = value;
            }
        }
        public SENDING_REPORT_TYPE result_report_setting
        {
            get
            {
                return this.result_report_settingField;
            }
            set
            {
                this.result_report_settingField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool result_report_settingSpecified
        {
            get
            {
                return this.result_report_settingFieldSpecified;
            }
            set
            {
                this.result_report_settingFieldSpecified = value;
            }
        }
        public ON_OFF_TYPE display_sending_file_size
        {
            get
            {
                return this.display_sending_file_sizeField;
            }
            set
            {
                this.display_sending_file_sizeField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool display_sending_file_sizeSpecified
        {
            get
            {
                return this.display_sending_file_sizeFieldSpecified;
            }
            set
            {
                this.display_sending_file_sizeFieldSpecified = value;
            }
        }
        public OUTPUT_CUSTOM_RANGE_SETTING_ENTRY custom_range_setting
        {
            get
            {
                return this.custom_range_settingField;
            }
            set
            {
                this.custom_range_settingField = value;
            }
        }
        public SILENT_MODE_TYPE silent_mode
        {
            get
            {
                return this.silent_modeField;
            }
            set
            {
                this.silent_modeField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool silent_modeSpecified
        {
            get
            {
                return this.silent_modeFieldSpecified;
            }
            set
            {
                this.silent_modeFieldSpecified = value;
            }
        }
    }
}
