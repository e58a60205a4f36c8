using System.Xml.Serialization;

namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings
{
    // The entries that reach enum types naming no values (which the XML serializer refuses, so no
    // get_system_setting answer could be read) are not read: no caller reads them.
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public class SYSTEM_SETTING_ENTRY {
        
        private HUMAN_SENSOR_SETTING_ENTRY human_sensor_settingField;
        
        private ADJUSTMENT_SETTING_ENTRY adjustment_settingField;
        
        private AUTO_COLOR_SELECT_SETTING_ENTRY auto_color_select_settingField;
        
        private AFTER_TREATMENT_NOTIFICATION_SETTING_ENTRY after_treatment_notification_settingField;
        
        private COPIES_LIMIT_SETTING_ENTRY copies_limit_settingField;
        
        private INTERFACE_BLOCK_SETTING_ENTRY interface_block_settingField;
        
        private DATE_TIME_SETTING_ENTRY date_time_settingField;
        
        private TIMER_SETTING_ENTRY timer_settingField;
        
        private SECURITY_KIT_SETTING_ENTRY security_kit_settingField;
        
        private CENTI_INCH_SWITCH_SETTING_ENTRY centi_inch_switch_settingField;
        
        private KEY_BOARD_SETTING_ENTRY full_key_board_settingField;
        
        private SOUND_SETTING_ENTRY sound_settingField;
        
        private SCAN_ORIGINAL_SETTING_ENTRY scan_original_settingField;
        
        private AUTO_SCALE_PRIORITY_SETTING_ENTRY auto_scale_priority_settingField;
        
        private PAPER_HANDLING_SETTING_ENTRY paper_handling_settingField;
        
        private SEND_SETTING_ENTRY send_settingField;
        
        private REPORT_SETTING_ENTRY report_settingField;
        
        private FAX_REMOTE_DIAGNOSTICS_SETTING_ENTRY fax_remote_diagnostics_settingField;
        
        private CALIBRATION_SETTING_ENTRY calibration_settingField;
        
        private FILE_SETTING_ENTRY file_settingField;
        
        private JOB_LOG_SETTING_ENTRY job_log_settingField;
        
        private ASSET_NUMBER_SETTING_ENTRY asset_number_settingField;
        
        private EXCLUSIVE_BLACK_AND_WHITE_SETTING_ENTRY exclusive_black_and_white_settingField;
        
        private CONFIDENTIAL_DOCUMENT_GUARD_SETTING_ENTRY confidential_document_guard_settingField;
        
        private ORIGINAL_ORIENTATION_CONFIRMATION_SETTING_ENTRY original_orientation_confirmation_settingField;
        
        private IC_CARD_SETTING_ENTRY ic_card_settingField;
        
        private SSFC_JOB_LOG_SETTING_ENTRY ssfc_job_log_settingField;
        
        private STORE_SENDING_ORIGINAL_IMAGE_SETTING_ENTRY store_sending_original_image_settingField;
        
        private BATES_STAMP_SETTING_ENTRY stamp_settingField;
        
        private FINISHER_SETTING_ENTRY finisher_settingField;
        
        private EXTERNAL_ADDRESS_BOOK_SETTING_ENTRY[] external_address_book_settingField;
        
        private JOB_DISPLAY_SETTING_ENTRY job_display_settingField;
        
        private LOGICAL_INTERFACE_BLOCK_SETTING_ENTRY logical_interface_block_settingField;
        
        private JOB_ACCOUNTING_SETTING_ENTRY job_accounting_settingField;
        
        private INSPECTION_LOG_SETTING_ENTRY inspection_log_settingField;
        
        private GEOLOCATION_SETTING_ENTRY geolocation_settingField;
        
        private RAM_DISK_SETTING_ENTRY ram_disk_settingField;
        
        private REMOTE_MAINTENANCE_SETTING_ENTRY remote_maintenance_settingField;
        
        private BLUETOOTH_SETTING_ENTRY bluetooth_settingField;
        
        private NFC_SETTING_ENTRY nfc_settingField;
        
        private FAX_SERVER_LINKAGE_ENTRY fax_server_settingField;
        
        private JOB_DIVISION_SETTING_ENTRY job_division_settingField;
        
        private REMOTE_MAINTENANCE_MANAGER_SETTING_ENTRY remote_maintenance_manager_settingField;
        
        private REMOTE_PANEL_SETTING_ENTRY remote_panel_settingField;
        
        private REMOTE_MAINTENANCE_INTERNET_SETTING_ENTRY remote_maintenance_internet_settingField;
        
        private SANITIZATION_SETTING_ENTRY sanitization_settingField;
        
        private AUTO_CLEAR_JOB_SETTING_ENTRY auto_clear_job_settingField;
        
        private JOB_ERROR_OPERATION_LIMIT_SETTING_ENTRY job_error_operation_limit_settingField;
        
        private MAIL_SENDER_INFORMATION_ENTRY mail_sender_information_settingField;
        
        private PERSONAL_USE_SETTING_ENTRY personal_use_settingField;
        
        private FW_UPDATE_SETTING_ENTRY fw_update_settingField;
        
        private PREVIEW_AT_DP_JAM_SETTING_ENTRY preview_at_dp_jamField;
        
        private PAUSE_RESUME_PERMISSION_SETTING_ENTRY pause_resume_permission_settingField;
        
        private AI_DIAGNOSTIC_SERVICE_SETTING_ENTRY ai_diagnostic_service_settingField;
        
        private ALLOWLISTING_SETTING_ENTRY allowlisting_settingField;
        
        private IMPORT_EXPORT_SETTING_ENTRY import_export_settingField;
        
        private SECURE_BOOT_SETTING_ENTRY secure_boot_settingField;
        
        private SECURE_PRINT_BEHAVIOR_SETTING_ENTRY secure_print_behavior_settingField;
        
        private CONFIDENTIAL_DOCUMENT_DETECTION_SETTING_ENTRY confidential_document_detection_settingField;
        
        private FW_UPDATE_TOOL_SETTING_ENTRY fw_update_tool_settingField;
        
        private BACKUP_RESTORE_SETTING_ENTRY backup_restore_settingField;
        
        private CO2_EMISSION_SETTING_ENTRY co2_emission_settingField;
        
        /// <remarks/>
        public HUMAN_SENSOR_SETTING_ENTRY human_sensor_setting {
            get {
                return this.human_sensor_settingField;
            }
            set {
                this.human_sensor_settingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ADJUSTMENT_SETTING_ENTRY adjustment_setting {
            get {
                return this.adjustment_settingField;
            }
            set {
                this.adjustment_settingField = value;
            }
        }
        
        /// <remarks/>
        public AUTO_COLOR_SELECT_SETTING_ENTRY auto_color_select_setting {
            get {
                return this.auto_color_select_settingField;
            }
            set {
                this.auto_color_select_settingField = value;
            }
        }
        
        /// <remarks/>
        public AFTER_TREATMENT_NOTIFICATION_SETTING_ENTRY after_treatment_notification_setting {
            get {
                return this.after_treatment_notification_settingField;
            }
            set {
                this.after_treatment_notification_settingField = value;
            }
        }
        
        /// <remarks/>
        public COPIES_LIMIT_SETTING_ENTRY copies_limit_setting {
            get {
                return this.copies_limit_settingField;
            }
            set {
                this.copies_limit_settingField = value;
            }
        }
        
        /// <remarks/>
        public INTERFACE_BLOCK_SETTING_ENTRY interface_block_setting {
            get {
                return this.interface_block_settingField;
            }
            set {
                this.interface_block_settingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public DATE_TIME_SETTING_ENTRY date_time_setting {
            get {
                return this.date_time_settingField;
            }
            set {
                this.date_time_settingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public TIMER_SETTING_ENTRY timer_setting {
            get {
                return this.timer_settingField;
            }
            set {
                this.timer_settingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public SECURITY_KIT_SETTING_ENTRY security_kit_setting {
            get {
                return this.security_kit_settingField;
            }
            set {
                this.security_kit_settingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public CENTI_INCH_SWITCH_SETTING_ENTRY centi_inch_switch_setting {
            get {
                return this.centi_inch_switch_settingField;
            }
            set {
                this.centi_inch_switch_settingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public KEY_BOARD_SETTING_ENTRY full_key_board_setting {
            get {
                return this.full_key_board_settingField;
            }
            set {
                this.full_key_board_settingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public SOUND_SETTING_ENTRY sound_setting {
            get {
                return this.sound_settingField;
            }
            set {
                this.sound_settingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public SCAN_ORIGINAL_SETTING_ENTRY scan_original_setting {
            get {
                return this.scan_original_settingField;
            }
            set {
                this.scan_original_settingField = value;
            }
        }
        
        /// <remarks/>
        public AUTO_SCALE_PRIORITY_SETTING_ENTRY auto_scale_priority_setting {
            get {
                return this.auto_scale_priority_settingField;
            }
            set {
                this.auto_scale_priority_settingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public PAPER_HANDLING_SETTING_ENTRY paper_handling_setting {
            get {
                return this.paper_handling_settingField;
            }
            set {
                this.paper_handling_settingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public SEND_SETTING_ENTRY send_setting {
            get {
                return this.send_settingField;
            }
            set {
                this.send_settingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public REPORT_SETTING_ENTRY report_setting {
            get {
                return this.report_settingField;
            }
            set {
                this.report_settingField = value;
            }
        }
        
        /// <remarks/>
        public FAX_REMOTE_DIAGNOSTICS_SETTING_ENTRY fax_remote_diagnostics_setting {
            get {
                return this.fax_remote_diagnostics_settingField;
            }
            set {
                this.fax_remote_diagnostics_settingField = value;
            }
        }
        
        /// <remarks/>
        public CALIBRATION_SETTING_ENTRY calibration_setting {
            get {
                return this.calibration_settingField;
            }
            set {
                this.calibration_settingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public FILE_SETTING_ENTRY file_setting {
            get {
                return this.file_settingField;
            }
            set {
                this.file_settingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public JOB_LOG_SETTING_ENTRY job_log_setting {
            get {
                return this.job_log_settingField;
            }
            set {
                this.job_log_settingField = value;
            }
        }
        
        /// <remarks/>
        public ASSET_NUMBER_SETTING_ENTRY asset_number_setting {
            get {
                return this.asset_number_settingField;
            }
            set {
                this.asset_number_settingField = value;
            }
        }
        
        /// <remarks/>
        public EXCLUSIVE_BLACK_AND_WHITE_SETTING_ENTRY exclusive_black_and_white_setting {
            get {
                return this.exclusive_black_and_white_settingField;
            }
            set {
                this.exclusive_black_and_white_settingField = value;
            }
        }
        
        /// <remarks/>
        public CONFIDENTIAL_DOCUMENT_GUARD_SETTING_ENTRY confidential_document_guard_setting {
            get {
                return this.confidential_document_guard_settingField;
            }
            set {
                this.confidential_document_guard_settingField = value;
            }
        }
        
        /// <remarks/>
        public ORIGINAL_ORIENTATION_CONFIRMATION_SETTING_ENTRY original_orientation_confirmation_setting {
            get {
                return this.original_orientation_confirmation_settingField;
            }
            set {
                this.original_orientation_confirmation_settingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public IC_CARD_SETTING_ENTRY ic_card_setting {
            get {
                return this.ic_card_settingField;
            }
            set {
                this.ic_card_settingField = value;
            }
        }
        
        /// <remarks/>
        public SSFC_JOB_LOG_SETTING_ENTRY ssfc_job_log_setting {
            get {
                return this.ssfc_job_log_settingField;
            }
            set {
                this.ssfc_job_log_settingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public STORE_SENDING_ORIGINAL_IMAGE_SETTING_ENTRY store_sending_original_image_setting {
            get {
                return this.store_sending_original_image_settingField;
            }
            set {
                this.store_sending_original_image_settingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public BATES_STAMP_SETTING_ENTRY stamp_setting {
            get {
                return this.stamp_settingField;
            }
            set {
                this.stamp_settingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public FINISHER_SETTING_ENTRY finisher_setting {
            get {
                return this.finisher_settingField;
            }
            set {
                this.finisher_settingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("external_address_book_setting")]
        public EXTERNAL_ADDRESS_BOOK_SETTING_ENTRY[] external_address_book_setting {
            get {
                return this.external_address_book_settingField;
            }
            set {
                this.external_address_book_settingField = value;
            }
        }
        
        /// <remarks/>
        public JOB_DISPLAY_SETTING_ENTRY job_display_setting {
            get {
                return this.job_display_settingField;
            }
            set {
                this.job_display_settingField = value;
            }
        }
        
        /// <remarks/>
        public LOGICAL_INTERFACE_BLOCK_SETTING_ENTRY logical_interface_block_setting {
            get {
                return this.logical_interface_block_settingField;
            }
            set {
                this.logical_interface_block_settingField = value;
            }
        }
        
        /// <remarks/>
        public JOB_ACCOUNTING_SETTING_ENTRY job_accounting_setting {
            get {
                return this.job_accounting_settingField;
            }
            set {
                this.job_accounting_settingField = value;
            }
        }
        
        /// <remarks/>
        public INSPECTION_LOG_SETTING_ENTRY inspection_log_setting {
            get {
                return this.inspection_log_settingField;
            }
            set {
                this.inspection_log_settingField = value;
            }
        }
        
        /// <remarks/>
        public GEOLOCATION_SETTING_ENTRY geolocation_setting {
            get {
                return this.geolocation_settingField;
            }
            set {
                this.geolocation_settingField = value;
            }
        }
        
        /// <remarks/>
        public RAM_DISK_SETTING_ENTRY ram_disk_setting {
            get {
                return this.ram_disk_settingField;
            }
            set {
                this.ram_disk_settingField = value;
            }
        }
        
        /// <remarks/>
        public REMOTE_MAINTENANCE_SETTING_ENTRY remote_maintenance_setting {
            get {
                return this.remote_maintenance_settingField;
            }
            set {
                this.remote_maintenance_settingField = value;
            }
        }
        
        /// <remarks/>
        public BLUETOOTH_SETTING_ENTRY bluetooth_setting {
            get {
                return this.bluetooth_settingField;
            }
            set {
                this.bluetooth_settingField = value;
            }
        }
        
        /// <remarks/>
        public NFC_SETTING_ENTRY nfc_setting {
            get {
                return this.nfc_settingField;
            }
            set {
                this.nfc_settingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public FAX_SERVER_LINKAGE_ENTRY fax_server_setting {
            get {
                return this.fax_server_settingField;
            }
            set {
                this.fax_server_settingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public JOB_DIVISION_SETTING_ENTRY job_division_setting {
            get {
                return this.job_division_settingField;
            }
            set {
                this.job_division_settingField = value;
            }
        }
        
        /// <remarks/>
        public REMOTE_MAINTENANCE_MANAGER_SETTING_ENTRY remote_maintenance_manager_setting {
            get {
                return this.remote_maintenance_manager_settingField;
            }
            set {
                this.remote_maintenance_manager_settingField = value;
            }
        }
        
        /// <remarks/>
        public REMOTE_PANEL_SETTING_ENTRY remote_panel_setting {
            get {
                return this.remote_panel_settingField;
            }
            set {
                this.remote_panel_settingField = value;
            }
        }
        
        /// <remarks/>
        public REMOTE_MAINTENANCE_INTERNET_SETTING_ENTRY remote_maintenance_internet_setting {
            get {
                return this.remote_maintenance_internet_settingField;
            }
            set {
                this.remote_maintenance_internet_settingField = value;
            }
        }
        
        /// <remarks/>
        public SANITIZATION_SETTING_ENTRY sanitization_setting {
            get {
                return this.sanitization_settingField;
            }
            set {
                this.sanitization_settingField = value;
            }
        }
        
        /// <remarks/>
        public AUTO_CLEAR_JOB_SETTING_ENTRY auto_clear_job_setting {
            get {
                return this.auto_clear_job_settingField;
            }
            set {
                this.auto_clear_job_settingField = value;
            }
        }
        
        /// <remarks/>
        public JOB_ERROR_OPERATION_LIMIT_SETTING_ENTRY job_error_operation_limit_setting {
            get {
                return this.job_error_operation_limit_settingField;
            }
            set {
                this.job_error_operation_limit_settingField = value;
            }
        }
        
        /// <remarks/>
        public MAIL_SENDER_INFORMATION_ENTRY mail_sender_information_setting {
            get {
                return this.mail_sender_information_settingField;
            }
            set {
                this.mail_sender_information_settingField = value;
            }
        }
        
        /// <remarks/>
        public PERSONAL_USE_SETTING_ENTRY personal_use_setting {
            get {
                return this.personal_use_settingField;
            }
            set {
                this.personal_use_settingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public FW_UPDATE_SETTING_ENTRY fw_update_setting {
            get {
                return this.fw_update_settingField;
            }
            set {
                this.fw_update_settingField = value;
            }
        }
        
        /// <remarks/>
        public PREVIEW_AT_DP_JAM_SETTING_ENTRY preview_at_dp_jam {
            get {
                return this.preview_at_dp_jamField;
            }
            set {
                this.preview_at_dp_jamField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public PAUSE_RESUME_PERMISSION_SETTING_ENTRY pause_resume_permission_setting {
            get {
                return this.pause_resume_permission_settingField;
            }
            set {
                this.pause_resume_permission_settingField = value;
            }
        }
        
        /// <remarks/>
        public AI_DIAGNOSTIC_SERVICE_SETTING_ENTRY ai_diagnostic_service_setting {
            get {
                return this.ai_diagnostic_service_settingField;
            }
            set {
                this.ai_diagnostic_service_settingField = value;
            }
        }
        
        /// <remarks/>
        public ALLOWLISTING_SETTING_ENTRY allowlisting_setting {
            get {
                return this.allowlisting_settingField;
            }
            set {
                this.allowlisting_settingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public IMPORT_EXPORT_SETTING_ENTRY import_export_setting {
            get {
                return this.import_export_settingField;
            }
            set {
                this.import_export_settingField = value;
            }
        }
        
        /// <remarks/>
        public SECURE_BOOT_SETTING_ENTRY secure_boot_setting {
            get {
                return this.secure_boot_settingField;
            }
            set {
                this.secure_boot_settingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public SECURE_PRINT_BEHAVIOR_SETTING_ENTRY secure_print_behavior_setting {
            get {
                return this.secure_print_behavior_settingField;
            }
            set {
                this.secure_print_behavior_settingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public CONFIDENTIAL_DOCUMENT_DETECTION_SETTING_ENTRY confidential_document_detection_setting {
            get {
                return this.confidential_document_detection_settingField;
            }
            set {
                this.confidential_document_detection_settingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        [System.Xml.Serialization.XmlElementAttribute()]
        public FW_UPDATE_TOOL_SETTING_ENTRY fw_update_tool_setting {
            get {
                return this.fw_update_tool_settingField;
            }
            set {
                this.fw_update_tool_settingField = value;
            }
        }
        
        /// <remarks/>
        public BACKUP_RESTORE_SETTING_ENTRY backup_restore_setting {
            get {
                return this.backup_restore_settingField;
            }
            set {
                this.backup_restore_settingField = value;
            }
        }
        
        /// <remarks/>
        public CO2_EMISSION_SETTING_ENTRY co2_emission_setting {
            get {
                return this.co2_emission_settingField;
            }
            set {
                this.co2_emission_settingField = value;
            }
        }
        
        /// <remarks/>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.6.1055.0")]
        [System.SerializableAttribute()]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
        public class FW_UPDATE_TOOL_SETTING_ENTRY {
            
            private FW_UPDATE_PERMISSION_FOR_TOOL_TYPE permit_settingField;
            
            private bool permit_settingFieldSpecified;
            
            private FW_UPDATE_PERMISSION_FOR_TOOL_TYPE hypas_installField;
            
            private bool hypas_installFieldSpecified;
            
            private FW_UPDATE_PERMISSION_FOR_TOOL_TYPE hypas_updateField;
            
            private bool hypas_updateFieldSpecified;
            
            /// <remarks/>
            [System.Xml.Serialization.XmlElementAttribute()]
            public FW_UPDATE_PERMISSION_FOR_TOOL_TYPE permit_setting {
                get {
                    return this.permit_settingField;
                }
                set {
                    this.permit_settingField = value;
                }
            }
            
            /// <remarks/>
            [System.Xml.Serialization.XmlIgnoreAttribute()]
            public bool permit_settingSpecified {
                get {
                    return this.permit_settingFieldSpecified;
                }
                set {
                    this.permit_settingFieldSpecified = value;
                }
            }
            
            /// <remarks/>
            public FW_UPDATE_PERMISSION_FOR_TOOL_TYPE hypas_install {
                get {
                    return this.hypas_installField;
                }
                set {
                    this.hypas_installField = value;
                }
            }
            
            /// <remarks/>
            [System.Xml.Serialization.XmlIgnoreAttribute()]
            public bool hypas_installSpecified {
                get {
                    return this.hypas_installFieldSpecified;
                }
                set {
                    this.hypas_installFieldSpecified = value;
                }
            }
            
            /// <remarks/>
            public FW_UPDATE_PERMISSION_FOR_TOOL_TYPE hypas_update {
                get {
                    return this.hypas_updateField;
                }
                set {
                    this.hypas_updateField = value;
                }
            }
            
            /// <remarks/>
            [System.Xml.Serialization.XmlIgnoreAttribute()]
            public bool hypas_updateSpecified {
                get {
                    return this.hypas_updateFieldSpecified;
                }
                set {
                    this.hypas_updateFieldSpecified = value;
                }
            }
        }
    }
}
