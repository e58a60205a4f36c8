using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;

[GeneratedCode("xsd", "4.0.30319.17929")]
[Serializable]
[DebuggerStepThrough]
[DesignerCategory("code")]
[XmlType(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
public class SYSTEM_SETTING_CAPABILITY_ENTRY
{
    private ADJUSTMENT_SETTING_CAPABILITY_ENTRY adjustment_settingField;
    private AUTO_COLOR_SELECT_SETTING_CAPABILITY_ENTRY auto_color_select_settingField;
    private AFTER_TREATMENT_NOTIFICATION_SETTING_CAPABILITY_ENTRY after_treatment_notification_settingField;
    private COPIES_LIMIT_SETTING_CAPABILITY_ENTRY copies_limit_settingField;
    private INTERFACE_BLOCK_SETTING_CAPABILITY_ENTRY interface_block_settingField;
    private DATE_TIME_SETTING_CAPABILITY_ENTRY date_time_settingField;
    private TIMER_SETTING_CAPABILITY_ENTRY timer_settingField;
    private SECURITY_KIT_SETTING_CAPABILITY_ENTRY security_kit_settingField;
    private CENTI_INCH_SWITCH_SETTING_CAPABILITY_ENTRY centi_inch_switch_settingField;
    private KEY_BOARD_SETTING_CAPABILITY_ENTRY full_key_board_settingField;
    private SOUND_SETTING_CAPABILITY_ENTRY sound_settingField;
    private SCAN_ORIGINAL_SETTING_CAPABILITY_ENTRY scan_original_settingField;
    private AUTO_SCALE_PRIORITY_SETTING_CAPABILITY_ENTRY auto_scale_priority_settingField;
    private PAPER_HANDLING_SETTING_CAPABILITY_ENTRY paper_handling_settingField;
    private SEND_SETTING_CAPABILITY_ENTRY send_settingField;
    private REPORT_SETTING_CAPABILITY_ENTRY report_settingField;
    private FAX_REMOTE_DIAGNOSTICS_SETTING_CAPABILITY_ENTRY fax_remote_diagnostics_settingField;
    private CALIBRATION_SETTING_CAPABILITY_ENTRY calibration_settingField;
    private FILE_SETTING_CAPABILITY_ENTRY file_settingField;
    private JOB_LOG_SETTING_CAPABILITY_ENTRY job_log_settingField;
    private ASSET_NUMBER_SETTING_CAPABILITY_ENTRY asset_number_settingField;
    private EXCLUSIVE_BLACK_AND_WHITE_SETTING_CAPABILITY_ENTRY exclusive_black_and_white_settingField;
    private CONFIDENTIAL_DOCUMENT_GUARD_SETTING_CAPABILITY_ENTRY confidential_document_guard_settingField;
    private ORIGINAL_ORIENTATION_CONFIRMATION_SETTING_CAPABILITY_ENTRY original_orientation_confirmation_settingField;
    private IC_CARD_SETTING_CAPABILITY_ENTRY ic_card_settingField;
    private SSFC_JOB_LOG_SETTING_CAPABILITY_ENTRY ssfc_job_log_settingField;
    private STORE_SENDING_ORIGINAL_IMAGE_SETTING_CAPABILITY_ENTRY store_sending_original_image_settingField;
    private BATES_STAMP_SETTING_CAPABILITY_ENTRY stamp_settingField;
    private FINISHER_SETTING_CAPABILITY_ENTRY finisher_settingField;
    private EXTERNAL_ADDRESS_BOOK_SETTING_CAPABILITY_ENTRY external_address_book_settingField;
    private JOB_DISPLAY_SETTING_CAPABILITY_ENTRY job_display_settingField;
    private LOGICAL_INTERFACE_BLOCK_SETTING_CAPABILITY_ENTRY logical_interface_block_settingField;
    private JOB_ACCOUNTING_SETTING_CAPABILITY_ENTRY job_accounting_settingField;
    private INSPECTION_LOG_SETTING_CAPABILITY_ENTRY inspection_log_settingField;
    private GEOLOCATION_SETTING_CAPABILITY_ENTRY geolocation_settingField;
    private RAM_DISK_SETTING_CAPABILITY_ENTRY ram_disk_settingField;
    private REMOTE_MAINTENANCE_SETTING_CAPABILITY_ENTRY remote_maintenance_settingField;
    private BLUETOOTH_SETTING_CAPABILITY_ENTRY bluetooth_settingField;
    private REMOTE_MAINTENANCE_MANAGER_SETTING_CAPABILITY_ENTRY remote_maintenance_manager_settingField;
    private REMOTE_PANEL_SETTING_CAPABILITY_ENTRY remote_panel_settingField;
    private REMOTE_MAINTENANCE_INTERNET_SETTING_CAPABILITY_ENTRY remote_maintenance_internet_settingField;
    private AUTO_CLEAR_JOB_SETTING_CAPABILITY_ENTRY auto_clear_job_settingField;
    private SANITIZATION_SETTING_CAPABILITY_ENTRY sanitization_settingField;
    private MAIL_SENDER_INFORMATION_CAPABILITY_ENTRY mail_sender_information_settingField;
    private HUMAN_SENSOR_SETTING_CAPABILITY_ENTRY human_sensor_settingField;
    private PERSONAL_USE_SETTING_CAPABILITY_ENTRY personal_use_settingField;
    private PREVIEW_AT_DP_JAM_SETTING_CAPABILITY_ENTRY preview_at_dp_jamField;
    private AI_DIAGNOSTIC_SERVICE_SETTING_CAPABILITY_ENTRY ai_diagnostic_service_settingField;
    private BACKUP_RESTORE_SETTING_CAPABILITY_ENTRY backup_restore_settingField;
    private CO2_EMISSION_SETTING_CAPABILITY_ENTRY co2_emission_settingField;
    private CONFIDENTIAL_DOCUMENT_DETECTION_SETTING_CAPABILITY_ENTRY confidential_document_detection_settingField;
    public HUMAN_SENSOR_SETTING_CAPABILITY_ENTRY human_sensor_setting
    {
        get
        {
            return human_sensor_settingField;
        }
        set
        {
            human_sensor_settingField = value;
        }
    }
    public ADJUSTMENT_SETTING_CAPABILITY_ENTRY adjustment_setting
    {
        get
        {
            return this.adjustment_settingField;
        }
        set
        {
            this.adjustment_settingField = value;
        }
    }
    public AUTO_COLOR_SELECT_SETTING_CAPABILITY_ENTRY auto_color_select_setting
    {
        get
        {
            return auto_color_select_settingField;
        }
        set
        {
            auto_color_select_settingField = value;
        }
    }
    public AFTER_TREATMENT_NOTIFICATION_SETTING_CAPABILITY_ENTRY after_treatment_notification_setting
    {
        get
        {
            return after_treatment_notification_settingField;
        }
        set
        {
            after_treatment_notification_settingField = value;
        }
    }
    public COPIES_LIMIT_SETTING_CAPABILITY_ENTRY copies_limit_setting
    {
        get
        {
            return copies_limit_settingField;
        }
        set
        {
            copies_limit_settingField = value;
        }
    }
    public INTERFACE_BLOCK_SETTING_CAPABILITY_ENTRY interface_block_setting
    {
        get
        {
            return interface_block_settingField;
        }
        set
        {
            interface_block_settingField = value;
        }
    }
    public DATE_TIME_SETTING_CAPABILITY_ENTRY date_time_setting
    {
        get
        {
            return date_time_settingField;
        }
        set
        {
            date_time_settingField = value;
        }
    }
    public TIMER_SETTING_CAPABILITY_ENTRY timer_setting
    {
        get
        {
            return timer_settingField;
        }
        set
        {
            timer_settingField = value;
        }
    }
    public SECURITY_KIT_SETTING_CAPABILITY_ENTRY security_kit_setting
    {
        get
        {
            return security_kit_settingField;
        }
        set
        {
            security_kit_settingField = value;
        }
    }
    public CENTI_INCH_SWITCH_SETTING_CAPABILITY_ENTRY centi_inch_switch_setting
    {
        get
        {
            return centi_inch_switch_settingField;
        }
        set
        {
            centi_inch_switch_settingField = value;
        }
    }
    public KEY_BOARD_SETTING_CAPABILITY_ENTRY full_key_board_setting
    {
        get
        {
            return full_key_board_settingField;
        }
        set
        {
            full_key_board_settingField = value;
        }
    }
    public SOUND_SETTING_CAPABILITY_ENTRY sound_setting
    {
        get
        {
            return sound_settingField;
        }
        set
        {
            sound_settingField = value;
        }
    }
    public SCAN_ORIGINAL_SETTING_CAPABILITY_ENTRY scan_original_setting
    {
        get
        {
            return scan_original_settingField;
        }
        set
        {
            scan_original_settingField = value;
        }
    }
    public AUTO_SCALE_PRIORITY_SETTING_CAPABILITY_ENTRY auto_scale_priority_setting
    {
        get
        {
            return auto_scale_priority_settingField;
        }
        set
        {
            auto_scale_priority_settingField = value;
        }
    }
    public PAPER_HANDLING_SETTING_CAPABILITY_ENTRY paper_handling_setting
    {
        get
        {
            return paper_handling_settingField;
        }
        set
        {
            paper_handling_settingField = value;
        }
    }
    public SEND_SETTING_CAPABILITY_ENTRY send_setting
    {
        get
        {
            return send_settingField;
        }
        set
        {
            send_settingField = value;
        }
    }
    public REPORT_SETTING_CAPABILITY_ENTRY report_setting
    {
        get
        {
            return report_settingField;
        }
        set
        {
            report_settingField = value;
        }
    }
    public FAX_REMOTE_DIAGNOSTICS_SETTING_CAPABILITY_ENTRY fax_remote_diagnostics_setting
    {
        get
        {
            return fax_remote_diagnostics_settingField;
        }
        set
        {
            fax_remote_diagnostics_settingField = value;
        }
    }
    public CALIBRATION_SETTING_CAPABILITY_ENTRY calibration_setting
    {
        get
        {
            return calibration_settingField;
        }
        set
        {
            calibration_settingField = value;
        }
    }
    public FILE_SETTING_CAPABILITY_ENTRY file_setting
    {
        get
        {
            return file_settingField;
        }
        set
        {
            file_settingField = value;
        }
    }
    public JOB_LOG_SETTING_CAPABILITY_ENTRY job_log_setting
    {
        get
        {
            return job_log_settingField;
        }
        set
        {
            job_log_settingField = value;
        }
    }
    public ASSET_NUMBER_SETTING_CAPABILITY_ENTRY asset_number_setting
    {
        get
        {
            return asset_number_settingField;
        }
        set
        {
            asset_number_settingField = value;
        }
    }
    public EXCLUSIVE_BLACK_AND_WHITE_SETTING_CAPABILITY_ENTRY exclusive_black_and_white_setting
    {
        get
        {
            return exclusive_black_and_white_settingField;
        }
        set
        {
            exclusive_black_and_white_settingField = value;
        }
    }
    public CONFIDENTIAL_DOCUMENT_GUARD_SETTING_CAPABILITY_ENTRY confidential_document_guard_setting
    {
        get
        {
            return confidential_document_guard_settingField;
        }
        set
        {
            confidential_document_guard_settingField = value;
        }
    }
    public ORIGINAL_ORIENTATION_CONFIRMATION_SETTING_CAPABILITY_ENTRY original_orientation_confirmation_setting
    {
        get
        {
            return original_orientation_confirmation_settingField;
        }
        set
        {
            original_orientation_confirmation_settingField = value;
        }
    }
    public IC_CARD_SETTING_CAPABILITY_ENTRY ic_card_setting
    {
        get
        {
            return ic_card_settingField;
        }
        set
        {
            ic_card_settingField = value;
        }
    }
    public SSFC_JOB_LOG_SETTING_CAPABILITY_ENTRY ssfc_job_log_setting
    {
        get
        {
            return ssfc_job_log_settingField;
        }
        set
        {
            ssfc_job_log_settingField = value;
        }
    }
    public STORE_SENDING_ORIGINAL_IMAGE_SETTING_CAPABILITY_ENTRY store_sending_original_image_setting
    {
        get
        {
            return store_sending_original_image_settingField;
        }
        set
        {
            store_sending_original_image_settingField = value;
        }
    }
    public BATES_STAMP_SETTING_CAPABILITY_ENTRY stamp_setting
    {
        get
        {
            return stamp_settingField;
        }
        set
        {
            stamp_settingField = value;
        }
    }
    public FINISHER_SETTING_CAPABILITY_ENTRY finisher_setting
    {
        get
        {
            return finisher_settingField;
        }
        set
        {
            finisher_settingField = value;
        }
    }
    public EXTERNAL_ADDRESS_BOOK_SETTING_CAPABILITY_ENTRY external_address_book_setting
    {
        get
        {
            return external_address_book_settingField;
        }
        set
        {
            external_address_book_settingField = value;
        }
    }
    public JOB_DISPLAY_SETTING_CAPABILITY_ENTRY job_display_setting
    {
        get
        {
            return job_display_settingField;
        }
        set
        {
            job_display_settingField = value;
        }
    }
    public LOGICAL_INTERFACE_BLOCK_SETTING_CAPABILITY_ENTRY logical_interface_block_setting
    {
        get
        {
            return logical_interface_block_settingField;
        }
        set
        {
            logical_interface_block_settingField = value;
        }
    }
    public JOB_ACCOUNTING_SETTING_CAPABILITY_ENTRY job_accounting_setting
    {
        get
        {
            return job_accounting_settingField;
        }
        set
        {
            job_accounting_settingField = value;
        }
    }
    public INSPECTION_LOG_SETTING_CAPABILITY_ENTRY inspection_log_setting
    {
        get
        {
            return inspection_log_settingField;
        }
        set
        {
            inspection_log_settingField = value;
        }
    }
    public GEOLOCATION_SETTING_CAPABILITY_ENTRY geolocation_setting
    {
        get
        {
            return geolocation_settingField;
        }
        set
        {
            geolocation_settingField = value;
        }
    }
    public RAM_DISK_SETTING_CAPABILITY_ENTRY ram_disk_setting
    {
        get
        {
            return ram_disk_settingField;
        }
        set
        {
            ram_disk_settingField = value;
        }
    }
    public REMOTE_MAINTENANCE_SETTING_CAPABILITY_ENTRY remote_maintenance_setting
    {
        get
        {
            return remote_maintenance_settingField;
        }
        set
        {
            remote_maintenance_settingField = value;
        }
    }
    public BLUETOOTH_SETTING_CAPABILITY_ENTRY bluetooth_setting
    {
        get
        {
            return bluetooth_settingField;
        }
        set
        {
            bluetooth_settingField = value;
        }
    }
    public REMOTE_MAINTENANCE_MANAGER_SETTING_CAPABILITY_ENTRY remote_maintenance_manager_setting
    {
        get
        {
            return remote_maintenance_manager_settingField;
        }
        set
        {
            remote_maintenance_manager_settingField = value;
        }
    }
    public REMOTE_PANEL_SETTING_CAPABILITY_ENTRY remote_panel_setting
    {
        get
        {
            return remote_panel_settingField;
        }
        set
        {
            remote_panel_settingField = value;
        }
    }
    public REMOTE_MAINTENANCE_INTERNET_SETTING_CAPABILITY_ENTRY remote_maintenance_internet_setting
    {
        get
        {
            return remote_maintenance_internet_settingField;
        }
        set
        {
            remote_maintenance_internet_settingField = value;
        }
    }
    public SANITIZATION_SETTING_CAPABILITY_ENTRY sanitization_setting
    {
        get
        {
            return sanitization_settingField;
        }
        set
        {
            sanitization_settingField = value;
        }
    }
    public AUTO_CLEAR_JOB_SETTING_CAPABILITY_ENTRY auto_clear_job_setting
    {
        get
        {
            return auto_clear_job_settingField;
        }
        set
        {
            auto_clear_job_settingField = value;
        }
    }
    public MAIL_SENDER_INFORMATION_CAPABILITY_ENTRY mail_sender_information_setting
    {
        get
        {
            return mail_sender_information_settingField;
        }
        set
        {
            mail_sender_information_settingField = value;
        }
    }
    public PERSONAL_USE_SETTING_CAPABILITY_ENTRY personal_use_setting
    {
        get
        {
            return personal_use_settingField;
        }
        set
        {
            personal_use_settingField = value;
        }
    }
    public PREVIEW_AT_DP_JAM_SETTING_CAPABILITY_ENTRY preview_at_dp_jam
    {
        get
        {
            return preview_at_dp_jamField;
        }
        set
        {
            preview_at_dp_jamField = value;
        }
    }
    public AI_DIAGNOSTIC_SERVICE_SETTING_CAPABILITY_ENTRY ai_diagnostic_service_setting
    {
        get
        {
            return ai_diagnostic_service_settingField;
        }
        set
        {
            ai_diagnostic_service_settingField = value;
        }
    }
    public BACKUP_RESTORE_SETTING_CAPABILITY_ENTRY backup_restore_setting
    {
        get
        {
            return backup_restore_settingField;
        }
        set
        {
            backup_restore_settingField = value;
        }
    }
    public CO2_EMISSION_SETTING_CAPABILITY_ENTRY co2_emission_setting
    {
        get
        {
            return co2_emission_settingField;
        }
        set
        {
            co2_emission_settingField = value;
        }
    }
    public CONFIDENTIAL_DOCUMENT_DETECTION_SETTING_CAPABILITY_ENTRY confidential_document_detection_setting
    {
        get
        {
            return confidential_document_detection_settingField;
        }
        set
        {
            confidential_document_detection_settingField = value;
        }
    }
}
