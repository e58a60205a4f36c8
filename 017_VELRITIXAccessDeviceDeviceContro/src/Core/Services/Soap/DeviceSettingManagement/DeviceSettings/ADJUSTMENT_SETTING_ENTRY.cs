using System.Xml.Serialization;

namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public class ADJUSTMENT_SETTING_ENTRY {
        
        private IMAGE_DENSITY_ADJUSTMENT_ENTRY image_density_adjustment_settingField;
        
        private IMAGE_BACKGROUND_DENSITY_ADJUSTMENT_ENTRY image_background_density_adjustment_settingField;
        
        private BLACK_LINE_REDUCTION_TYPE black_line_reduction_settingField;
        
        private bool black_line_reduction_settingFieldSpecified;
        
        private ADJUST_LEVEL_TYPE lcd_density_adjustment_settingField;
        
        private bool lcd_density_adjustment_settingFieldSpecified;
        
        private FIRST_PRINT_POSITION_TYPE first_print_positionField;
        
        private bool first_print_positionFieldSpecified;
        
        private ON_OFF_TYPE silent_mode_settingField;
        
        private bool silent_mode_settingFieldSpecified;
        
        private ADJUST_LEVEL_TYPE print_density_settingField;
        
        private bool print_density_settingFieldSpecified;
        
        private LOW_TONER_DETECT_ENTRY low_toner_detect_settingField;
        
        private LCD_BACKLIGHT_TYPE lcd_backlight_settingField;
        
        private bool lcd_backlight_settingFieldSpecified;
        
        private HIGHLANDS_MODE_TYPE highlands_mode_settingField;
        
        private bool highlands_mode_settingFieldSpecified;
        
        private int mc_settingField;
        
        private bool mc_settingFieldSpecified;
        
        private ON_OFF_TYPE document_processor_detection_modeField;
        
        private bool document_processor_detection_modeFieldSpecified;
        
        private ON_OFF_TYPE priority_feeder_automatic_changeField;
        
        private bool priority_feeder_automatic_changeFieldSpecified;
        
        private ON_OFF_TYPE silent_mode_change_of_each_jobField;
        
        private bool silent_mode_change_of_each_jobFieldSpecified;
        
        private AUTO_DRUM_REFRESH_ACTION_TYPE auto_drum_refresh_actionField;
        
        private bool auto_drum_refresh_actionFieldSpecified;
        
        private ON_OFF_TYPE drum_heater_settingField;
        
        private bool drum_heater_settingFieldSpecified;
        
        private SHARPNESS_TYPE copy_sharpnessField;
        
        private bool copy_sharpnessFieldSpecified;
        
        private SHARPNESS_TYPE copy_sharpness_emphasisField;
        
        private bool copy_sharpness_emphasisFieldSpecified;
        
        private SHARPNESS_TYPE send_box_sharpnessField;
        
        private bool send_box_sharpnessFieldSpecified;
        
        private SHARPNESS_TYPE send_box_sharpness_emphasisField;
        
        private bool send_box_sharpness_emphasisFieldSpecified;
        
        private CONTRAST_TYPE copy_contrastField;
        
        private bool copy_contrastFieldSpecified;
        
        private CONTRAST_TYPE send_box_contrastField;
        
        private bool send_box_contrastFieldSpecified;
        
        private ON_OFF_TYPE punch_precise_settingField;
        
        private bool punch_precise_settingFieldSpecified;
        
        private WASTE_TONER_CONTAINER_NEAR_FULL_DETECT_ENTRY waste_toner_container_near_full_detect_settingField;

        private ON_OFF_TYPE dp_skew_correctionField;

        private bool dp_skew_correctionFieldSpecified;

        private ON_OFF_TYPE lamp_out_mode_settingField;

        private bool lamp_out_mode_settingFieldSpecified;

        private DP_REGIST_AND_GUIDE_DISP_MODE_TYPE mixed_loadingField;

        private bool mixed_loadingFieldSpecified;

        private ON_OFF_TYPE regist_operation_settingsField;

        private bool regist_operation_settingsFieldSpecified;

        private BIN_ADJ_FOR_MONO_SCAN_SETTING_ENTRY bin_adj_for_mono_scan_settingField;

        private ON_OFF_TYPE eng_toner_low_diaplay_settingField;

        private bool eng_toner_low_diaplay_settingFieldSpecified;

        private MAINTENANCE_TIME_SOON_DETECTION_SETTING_ENTRY maintenance_time_soon_detection_settingField;

        private int gs_adjustmentField;

        private bool gs_adjustmentFieldSpecified;

        private CHARGE_AGING_OPERATION_TIME_TYPE charge_aging_operation_time_settingField;

        private bool charge_aging_operation_time_settingFieldSpecified;
        
        /// <remarks/>
        public IMAGE_DENSITY_ADJUSTMENT_ENTRY image_density_adjustment_setting {
            get {
                return this.image_density_adjustment_settingField;
            }
            set {
                this.image_density_adjustment_settingField = value;
            }
        }
        
        /// <remarks/>
        public IMAGE_BACKGROUND_DENSITY_ADJUSTMENT_ENTRY image_background_density_adjustment_setting {
            get {
                return this.image_background_density_adjustment_settingField;
            }
            set {
                this.image_background_density_adjustment_settingField = value;
            }
        }
        
        /// <remarks/>
        public BLACK_LINE_REDUCTION_TYPE black_line_reduction_setting {
            get {
                return this.black_line_reduction_settingField;
            }
            set {
                this.black_line_reduction_settingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool black_line_reduction_settingSpecified {
            get {
                return this.black_line_reduction_settingFieldSpecified;
            }
            set {
                this.black_line_reduction_settingFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public ADJUST_LEVEL_TYPE lcd_density_adjustment_setting {
            get {
                return this.lcd_density_adjustment_settingField;
            }
            set {
                this.lcd_density_adjustment_settingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool lcd_density_adjustment_settingSpecified {
            get {
                return this.lcd_density_adjustment_settingFieldSpecified;
            }
            set {
                this.lcd_density_adjustment_settingFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public FIRST_PRINT_POSITION_TYPE first_print_position {
            get {
                return this.first_print_positionField;
            }
            set {
                this.first_print_positionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool first_print_positionSpecified {
            get {
                return this.first_print_positionFieldSpecified;
            }
            set {
                this.first_print_positionFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public ON_OFF_TYPE silent_mode_setting {
            get {
                return this.silent_mode_settingField;
            }
            set {
                this.silent_mode_settingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool silent_mode_settingSpecified {
            get {
                return this.silent_mode_settingFieldSpecified;
            }
            set {
                this.silent_mode_settingFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public ADJUST_LEVEL_TYPE print_density_setting {
            get {
                return this.print_density_settingField;
            }
            set {
                this.print_density_settingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool print_density_settingSpecified {
            get {
                return this.print_density_settingFieldSpecified;
            }
            set {
                this.print_density_settingFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public LOW_TONER_DETECT_ENTRY low_toner_detect_setting {
            get {
                return this.low_toner_detect_settingField;
            }
            set {
                this.low_toner_detect_settingField = value;
            }
        }
        
        /// <remarks/>
        public LCD_BACKLIGHT_TYPE lcd_backlight_setting {
            get {
                return this.lcd_backlight_settingField;
            }
            set {
                this.lcd_backlight_settingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool lcd_backlight_settingSpecified {
            get {
                return this.lcd_backlight_settingFieldSpecified;
            }
            set {
                this.lcd_backlight_settingFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public HIGHLANDS_MODE_TYPE highlands_mode_setting {
            get {
                return this.highlands_mode_settingField;
            }
            set {
                this.highlands_mode_settingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool highlands_mode_settingSpecified {
            get {
                return this.highlands_mode_settingFieldSpecified;
            }
            set {
                this.highlands_mode_settingFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int mc_setting {
            get {
                return this.mc_settingField;
            }
            set {
                this.mc_settingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool mc_settingSpecified {
            get {
                return this.mc_settingFieldSpecified;
            }
            set {
                this.mc_settingFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public ON_OFF_TYPE document_processor_detection_mode {
            get {
                return this.document_processor_detection_modeField;
            }
            set {
                this.document_processor_detection_modeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool document_processor_detection_modeSpecified {
            get {
                return this.document_processor_detection_modeFieldSpecified;
            }
            set {
                this.document_processor_detection_modeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public ON_OFF_TYPE priority_feeder_automatic_change {
            get {
                return this.priority_feeder_automatic_changeField;
            }
            set {
                this.priority_feeder_automatic_changeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool priority_feeder_automatic_changeSpecified {
            get {
                return this.priority_feeder_automatic_changeFieldSpecified;
            }
            set {
                this.priority_feeder_automatic_changeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public ON_OFF_TYPE silent_mode_change_of_each_job {
            get {
                return this.silent_mode_change_of_each_jobField;
            }
            set {
                this.silent_mode_change_of_each_jobField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool silent_mode_change_of_each_jobSpecified {
            get {
                return this.silent_mode_change_of_each_jobFieldSpecified;
            }
            set {
                this.silent_mode_change_of_each_jobFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public AUTO_DRUM_REFRESH_ACTION_TYPE auto_drum_refresh_action {
            get {
                return this.auto_drum_refresh_actionField;
            }
            set {
                this.auto_drum_refresh_actionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool auto_drum_refresh_actionSpecified {
            get {
                return this.auto_drum_refresh_actionFieldSpecified;
            }
            set {
                this.auto_drum_refresh_actionFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public ON_OFF_TYPE drum_heater_setting {
            get {
                return this.drum_heater_settingField;
            }
            set {
                this.drum_heater_settingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool drum_heater_settingSpecified {
            get {
                return this.drum_heater_settingFieldSpecified;
            }
            set {
                this.drum_heater_settingFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public SHARPNESS_TYPE copy_sharpness {
            get {
                return this.copy_sharpnessField;
            }
            set {
                this.copy_sharpnessField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool copy_sharpnessSpecified {
            get {
                return this.copy_sharpnessFieldSpecified;
            }
            set {
                this.copy_sharpnessFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public SHARPNESS_TYPE copy_sharpness_emphasis {
            get {
                return this.copy_sharpness_emphasisField;
            }
            set {
                this.copy_sharpness_emphasisField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool copy_sharpness_emphasisSpecified {
            get {
                return this.copy_sharpness_emphasisFieldSpecified;
            }
            set {
                this.copy_sharpness_emphasisFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public SHARPNESS_TYPE send_box_sharpness {
            get {
                return this.send_box_sharpnessField;
            }
            set {
                this.send_box_sharpnessField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool send_box_sharpnessSpecified {
            get {
                return this.send_box_sharpnessFieldSpecified;
            }
            set {
                this.send_box_sharpnessFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public SHARPNESS_TYPE send_box_sharpness_emphasis {
            get {
                return this.send_box_sharpness_emphasisField;
            }
            set {
                this.send_box_sharpness_emphasisField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool send_box_sharpness_emphasisSpecified {
            get {
                return this.send_box_sharpness_emphasisFieldSpecified;
            }
            set {
                this.send_box_sharpness_emphasisFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public CONTRAST_TYPE copy_contrast {
            get {
                return this.copy_contrastField;
            }
            set {
                this.copy_contrastField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool copy_contrastSpecified {
            get {
                return this.copy_contrastFieldSpecified;
            }
            set {
                this.copy_contrastFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public CONTRAST_TYPE send_box_contrast {
            get {
                return this.send_box_contrastField;
            }
            set {
                this.send_box_contrastField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool send_box_contrastSpecified {
            get {
                return this.send_box_contrastFieldSpecified;
            }
            set {
                this.send_box_contrastFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public ON_OFF_TYPE punch_precise_setting {
            get {
                return this.punch_precise_settingField;
            }
            set {
                this.punch_precise_settingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool punch_precise_settingSpecified {
            get {
                return this.punch_precise_settingFieldSpecified;
            }
            set {
                this.punch_precise_settingFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public WASTE_TONER_CONTAINER_NEAR_FULL_DETECT_ENTRY waste_toner_container_near_full_detect_setting {
            get {
                return this.waste_toner_container_near_full_detect_settingField;
            }
            set {
                this.waste_toner_container_near_full_detect_settingField = value;
            }
        }

        /// <remarks/>
        public ON_OFF_TYPE dp_skew_correction {
            get {
                return this.dp_skew_correctionField;
            }
            set {
                this.dp_skew_correctionField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dp_skew_correctionSpecified {
            get {
                return this.dp_skew_correctionFieldSpecified;
            }
            set {
                this.dp_skew_correctionFieldSpecified = value;
            }
        }

        /// <remarks/>
        public ON_OFF_TYPE lamp_out_mode_setting {
            get {
                return this.lamp_out_mode_settingField;
            }
            set {
                this.lamp_out_mode_settingField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool lamp_out_mode_settingSpecified {
            get {
                return this.lamp_out_mode_settingFieldSpecified;
            }
            set {
                this.lamp_out_mode_settingFieldSpecified = value;
            }
        }

        /// <remarks/>
        public DP_REGIST_AND_GUIDE_DISP_MODE_TYPE mixed_loading {
            get {
                return this.mixed_loadingField;
            }
            set {
                this.mixed_loadingField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool mixed_loadingSpecified {
            get {
                return this.mixed_loadingFieldSpecified;
            }
            set {
                this.mixed_loadingFieldSpecified = value;
            }
        }

        /// <remarks/>
        public ON_OFF_TYPE regist_operation_settings {
            get {
                return this.regist_operation_settingsField;
            }
            set {
                this.regist_operation_settingsField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool regist_operation_settingsSpecified {
            get {
                return this.regist_operation_settingsFieldSpecified;
            }
            set {
                this.regist_operation_settingsFieldSpecified = value;
            }
        }

        /// <remarks/>
        public BIN_ADJ_FOR_MONO_SCAN_SETTING_ENTRY bin_adj_for_mono_scan_setting {
            get {
                return this.bin_adj_for_mono_scan_settingField;
            }
            set {
                this.bin_adj_for_mono_scan_settingField = value;
            }
        }

        /// <remarks/>
        public ON_OFF_TYPE eng_toner_low_diaplay_setting {
            get {
                return this.eng_toner_low_diaplay_settingField;
            }
            set {
                this.eng_toner_low_diaplay_settingField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool eng_toner_low_diaplay_settingSpecified {
            get {
                return this.eng_toner_low_diaplay_settingFieldSpecified;
            }
            set {
                this.eng_toner_low_diaplay_settingFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public MAINTENANCE_TIME_SOON_DETECTION_SETTING_ENTRY maintenance_time_soon_detection_setting {
            get {
                return this.maintenance_time_soon_detection_settingField;
            }
            set {
                this.maintenance_time_soon_detection_settingField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute()]
        public int gs_adjustment {
            get {
                return this.gs_adjustmentField;
            }
            set {
                this.gs_adjustmentField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool gs_adjustmentSpecified {
            get {
                return this.gs_adjustmentFieldSpecified;
            }
            set {
                this.gs_adjustmentFieldSpecified = value;
            }
        }

        /// <remarks/>
        public CHARGE_AGING_OPERATION_TIME_TYPE charge_aging_operation_time_setting {
            get {
                return this.charge_aging_operation_time_settingField;
            }
            set {
                this.charge_aging_operation_time_settingField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool charge_aging_operation_time_settingSpecified {
            get {
                return this.charge_aging_operation_time_settingFieldSpecified;
            }
            set {
                this.charge_aging_operation_time_settingFieldSpecified = value;
            }
        }
    }
}
