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
public class ADJUSTMENT_SETTING_CAPABILITY_ENTRY
{
    private IMAGE_DENSITY_ADJUSTMENT_CAPABILITY_ENTRY image_density_adjustment_settingField;
    private IMAGE_BACKGROUND_DENSITY_ADJUSTMENT_CAPABILITY_ENTRY image_background_density_adjustment_settingField;
    private BLACK_LINE_REDUCTION_TYPE_CAPABILITY_ENTRY black_line_reduction_settingField;
    private ADJUST_LEVEL_TYPE_CAPABILITY_ENTRY lcd_density_adjustment_settingField;
    private FIRST_PRINT_POSITION_TYPE_CAPABILITY_ENTRY first_print_positionField;
    private ON_OFF_TYPE_CAPABILITY_ENTRY silent_mode_settingField;
    private ADJUST_LEVEL_TYPE_CAPABILITY_ENTRY print_density_settingField;
    private LOW_TONER_DETECT_CAPABILITY_ENTRY low_toner_detect_settingField;
    private LCD_BACKLIGHT_TYPE_CAPABILITY_ENTRY lcd_backlight_settingField;
    private HIGHLANDS_MODE_TYPE_CAPABILITY_ENTRY highlands_mode_settingField;
    private VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY mc_settingField;
    private ON_OFF_TYPE_CAPABILITY_ENTRY document_processor_detection_modeField;
    private ON_OFF_TYPE_CAPABILITY_ENTRY priority_feeder_automatic_changeField;
    private ON_OFF_TYPE_CAPABILITY_ENTRY silent_mode_change_of_each_jobField;
    private AUTO_DRUM_REFRESH_ACTION_TYPE_CAPABILITY_ENTRY auto_drum_refresh_actionField;
    private ON_OFF_TYPE_CAPABILITY_ENTRY drum_heater_settingField;
    private SHARPNESS_TYPE_CAPABILITY_ENTRY copy_sharpnessField;
    private SHARPNESS_TYPE_CAPABILITY_ENTRY copy_sharpness_emphasisField;
    private SHARPNESS_TYPE_CAPABILITY_ENTRY send_box_sharpnessField;
    private SHARPNESS_TYPE_CAPABILITY_ENTRY send_box_sharpness_emphasisField;
    private CONTRAST_TYPE_CAPABILITY_ENTRY copy_contrastField;
    private CONTRAST_TYPE_CAPABILITY_ENTRY send_box_contrastField;
    private ON_OFF_TYPE_CAPABILITY_ENTRY punch_precise_settingField;
    private WASTE_TONER_CONTAINER_NEAR_FULL_DETECT_CAPABILITY_ENTRY waste_toner_container_near_full_detect_settingField;
    private ON_OFF_TYPE_CAPABILITY_ENTRY dp_skew_correctionField;
    private ON_OFF_TYPE_CAPABILITY_ENTRY lamp_out_mode_settingField;
    private BIN_ADJ_FOR_MONO_SCAN_SETTING_CAPABILITY_ENTRY bin_adj_for_mono_scan_settingField;
    private ON_OFF_TYPE_CAPABILITY_ENTRY eng_toner_low_diaplay_settingField;
    private MAINTENANCE_ALERT_SETTING_CAPABILITY_ENTRY maintenance_alert_settingField;
    private MAINTENANCE_TIME_SOON_DETECTION_SETTING_CAPABILITY_ENTRY maintenance_time_soon_detection_settingField;
    private VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY gs_adjustmentField;
    public IMAGE_DENSITY_ADJUSTMENT_CAPABILITY_ENTRY image_density_adjustment_setting
    {
        get
        {
            return this.image_density_adjustment_settingField;
        }
        set
        {
            this.image_density_adjustment_settingField = value;
        }
    }
    public IMAGE_BACKGROUND_DENSITY_ADJUSTMENT_CAPABILITY_ENTRY image_background_density_adjustment_setting
    {
        get
        {
            return image_background_density_adjustment_settingField;
        }
        set
        {
            image_background_density_adjustment_settingField = value;
        }
    }
    public BLACK_LINE_REDUCTION_TYPE_CAPABILITY_ENTRY black_line_reduction_setting
    {
        get
        {
            return black_line_reduction_settingField;
        }
        set
        {
            black_line_reduction_settingField = value;
        }
    }
    public ADJUST_LEVEL_TYPE_CAPABILITY_ENTRY lcd_density_adjustment_setting
    {
        get
        {
            return lcd_density_adjustment_settingField;
        }
        set
        {
            lcd_density_adjustment_settingField = value;
        }
    }
    public FIRST_PRINT_POSITION_TYPE_CAPABILITY_ENTRY first_print_position
    {
        get
        {
            return first_print_positionField;
        }
        set
        {
            first_print_positionField = value;
        }
    }
    public ON_OFF_TYPE_CAPABILITY_ENTRY silent_mode_setting
    {
        get
        {
            return silent_mode_settingField;
        }
        set
        {
            silent_mode_settingField = value;
        }
    }
    public ADJUST_LEVEL_TYPE_CAPABILITY_ENTRY print_density_setting
    {
        get
        {
            return this.print_density_settingField;
        }
        set
        {
            this.print_density_settingField = value;
        }
    }
    public LOW_TONER_DETECT_CAPABILITY_ENTRY low_toner_detect_setting
    {
        get
        {
            return low_toner_detect_settingField;
        }
        set
        {
            low_toner_detect_settingField = value;
        }
    }
    public LCD_BACKLIGHT_TYPE_CAPABILITY_ENTRY lcd_backlight_setting
    {
        get
        {
            return lcd_backlight_settingField;
        }
        set
        {
            lcd_backlight_settingField = value;
        }
    }
    public HIGHLANDS_MODE_TYPE_CAPABILITY_ENTRY highlands_mode_setting
    {
        get
        {
            return highlands_mode_settingField;
        }
        set
        {
            highlands_mode_settingField = value;
        }
    }
    public VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY mc_setting
    {
        get
        {
            return mc_settingField;
        }
        set
        {
            mc_settingField = value;
        }
    }
    public ON_OFF_TYPE_CAPABILITY_ENTRY document_processor_detection_mode
    {
        get
        {
            return document_processor_detection_modeField;
        }
        set
        {
            document_processor_detection_modeField = value;
        }
    }
    public ON_OFF_TYPE_CAPABILITY_ENTRY priority_feeder_automatic_change
    {
        get
        {
            return this.priority_feeder_automatic_changeField;
        }
        set
        {
            this.priority_feeder_automatic_changeField = value;
        }
    }
    public ON_OFF_TYPE_CAPABILITY_ENTRY silent_mode_change_of_each_job
    {
        get
        {
            return this.silent_mode_change_of_each_jobField;
        }
        set
        {
            this.silent_mode_change_of_each_jobField = value;
        }
    }
    public AUTO_DRUM_REFRESH_ACTION_TYPE_CAPABILITY_ENTRY auto_drum_refresh_action
    {
        get
        {
            return auto_drum_refresh_actionField;
        }
        set
        {
            auto_drum_refresh_actionField = value;
        }
    }
    public ON_OFF_TYPE_CAPABILITY_ENTRY drum_heater_setting
    {
        get
        {
            return drum_heater_settingField;
        }
        set
        {
            drum_heater_settingField = value;
        }
    }
    public SHARPNESS_TYPE_CAPABILITY_ENTRY copy_sharpness
    {
        get
        {
            return copy_sharpnessField;
        }
        set
        {
            copy_sharpnessField = value;
        }
    }
    public SHARPNESS_TYPE_CAPABILITY_ENTRY copy_sharpness_emphasis
    {
        get
        {
            return copy_sharpness_emphasisField;
        }
        set
        {
            copy_sharpness_emphasisField = value;
        }
    }
    public SHARPNESS_TYPE_CAPABILITY_ENTRY send_box_sharpness
    {
        get
        {
            return send_box_sharpnessField;
        }
        set
        {
            send_box_sharpnessField = value;
        }
    }
    public SHARPNESS_TYPE_CAPABILITY_ENTRY send_box_sharpness_emphasis
    {
        get
        {
            return send_box_sharpness_emphasisField;
        }
        set
        {
            send_box_sharpness_emphasisField = value;
        }
    }
    public CONTRAST_TYPE_CAPABILITY_ENTRY copy_contrast
    {
        get
        {
            return copy_contrastField;
        }
        set
        {
            copy_contrastField = value;
        }
    }
    public CONTRAST_TYPE_CAPABILITY_ENTRY send_box_contrast
    {
        get
        {
            return send_box_contrastField;
        }
        set
        {
            send_box_contrastField = value;
        }
    }
    public ON_OFF_TYPE_CAPABILITY_ENTRY punch_precise_setting
    {
        get
        {
            return punch_precise_settingField;
        }
        set
        {
            punch_precise_settingField = value;
        }
    }
    public WASTE_TONER_CONTAINER_NEAR_FULL_DETECT_CAPABILITY_ENTRY waste_toner_container_near_full_detect_setting
    {
        get
        {
            return waste_toner_container_near_full_detect_settingField;
        }
        set
        {
            waste_toner_container_near_full_detect_settingField = value;
        }
    }
    public ON_OFF_TYPE_CAPABILITY_ENTRY dp_skew_correction
    {
        get
        {
            return dp_skew_correctionField;
        }
        set
        {
            dp_skew_correctionField = value;
        }
    }
    public ON_OFF_TYPE_CAPABILITY_ENTRY lamp_out_mode_setting
    {
        get
        {
            return lamp_out_mode_settingField;
        }
        set
        {
            lamp_out_mode_settingField = value;
        }
    }
    public BIN_ADJ_FOR_MONO_SCAN_SETTING_CAPABILITY_ENTRY bin_adj_for_mono_scan_setting
    {
        get
        {
            return bin_adj_for_mono_scan_settingField;
        }
        set
        {
            bin_adj_for_mono_scan_settingField = value;
        }
    }
    public ON_OFF_TYPE_CAPABILITY_ENTRY eng_toner_low_diaplay_setting
    {
        get
        {
            return eng_toner_low_diaplay_settingField;
        }
        set
        {
            eng_toner_low_diaplay_settingField = value;
        }
    }
    public MAINTENANCE_ALERT_SETTING_CAPABILITY_ENTRY maintenance_alert_setting
    {
        get
        {
            return maintenance_alert_settingField;
        }
        set
        {
            maintenance_alert_settingField = value;
        }
    }
    public MAINTENANCE_TIME_SOON_DETECTION_SETTING_CAPABILITY_ENTRY maintenance_time_soon_detection_setting
    {
        get
        {
            return maintenance_time_soon_detection_settingField;
        }
        set
        {
            maintenance_time_soon_detection_settingField = value;
        }
    }
    public VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY gs_adjustment
    {
        get
        {
            return gs_adjustmentField;
        }
        set
        {
            gs_adjustmentField = value;
        }
    }
}
