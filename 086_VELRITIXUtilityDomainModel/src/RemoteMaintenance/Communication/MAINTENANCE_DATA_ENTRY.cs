using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace VELRITIX.Utility.DomainModel.RemoteMaintenance.Communication
{
    [GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [XmlRootAttribute("maintenance_data", Namespace = "", IsNullable = false)]
    public class MAINTENANCE_DATA_ENTRY
    {
        private MAINTENANCE_REQUEST_ID_TYPE request_idField;

        private int[] int_valueField;

        private string[] string_valueField;

        private ENUM_ON_OFF_TYPE[] enum_on_offField;

        private ENUM_ON_OFF_ERROR_TYPE[] enum_on_off_errorField;

        private ENUM_PAPER_SIZE_TYPE[] enum_paper_sizeField;

        private ENUM_DESTINATION_TYPE[] enum_destinationField;

        private ENUM_PANCH_DESTINATION_TYPE[] enum_panch_destinationField;

        private ENUM_PAPER_SIZE_DETECT_TYPE[] enum_paper_size_detectField;

        private ENUM_PAPER_DIR_TYPE[] enum_paper_dirField;

        private ENUM_FAX_PORT_TYPE[] enum_fax_portField;

        private ENUM_FAX_WIDTH_FOR_11_TYPE[] enum_fax_width_for_11Field;

        private ENUM_COUNT_THRESHOLD_TYPE[] enum_count_thresholdField;

        private ENUM_COUNT_TIMING_TYPE[] enum_count_timingField;

        private ENUM_CHARGE_COUNT_MODE_TYPE[] enum_charge_count_modeField;

        private ENUM_AC_GAIN_TYPE[] enum_ac_gainField;

        private ENUM_MC_DC_BIAS_MODE_TYPE[] enum_mc_dc_bias_modeField;

        private ENUM_CHARGE_HIGH_ALTITUDE_MODE_TYPE[] enum_charge_high_altitude_modeField;

        private ENUM_DRUM_PROTECT_MODE_TYPE[] enum_drum_protect_modeField;

        private ENUM_COLOR_PRINT_RUN_MODE_TYPE[] enum_color_print_run_modeField;

        private ENUM_AC_CALIB_HIGH_ALTITUDE_MODE_TYPE[] enum_ac_calib_high_altitude_modeField;

        private ENUM_WARMUP_CALIB_TYPE[] enum_warmup_calib_typeField;

        private ENUM_LSU_CLEANING_TIMING_TYPE[] enum_lsu_cleaning_timingField;

        private ENUM_ACS_MODE_TYPE[] enum_acs_modeField;

        private ENUM_DEVELOPING_BIAS_HIGH_ALTITUDE_TYPE[] enum_developing_bias_high_altitudeField;

        private ENUM_TONER_APPLY_MODE_TYPE[] enum_toner_apply_modeField;

        private ENUM_FUSER_LOW_POWER_MODE_TYPE[] enum_fuser_low_power_modeField;

        private ENUM_FUSER_GRAIN_MODE_TYPE[] enum_fuser_grain_modeField;

        private ENUM_PRINT_PG_JOB_INFO_TYPE[] enum_print_pg_job_infoField;

        private ENUM_DEVELOPING_BIAS_ALTITUDE_ADJUSTMENT_TYPE[] enum_developing_bias_altitude_adjustmentField;

        private ENUM_TONER_CNT_LOCK_MODE_TYPE[] enum_toner_cnt_lock_modeField;

        private ENUM_FAX_IMAGE_BACKUP_STORAGE_TYPE[] enum_fax_image_backup_storageField;

        private ENUM_WST_TONERCNT_REUSE_DISP_MODE_TYPE[] enum_wst_tonercnt_reuse_disp_modeField;

        private ENUM_CORRECTING_BLACK_LINE_TYPE[] enum_correcting_black_lineField;

        private ENUM_DECURLER_SETTING_TYPE[] enum_decurler_settingField;

        private ENUM_FIRST_PRINT_POSITION_TYPE[] enum_first_print_positionField;

        private ENUM_COLOR_CYCLE_KIND_TYPE[] enum_color_cycle_kindField;

        private STRUCT_JAM_COUNTER_ENTRY[] struct_jam_counterField;

        private STRUCT_SERVICE_CALL_COUNTER_ENTRY[] struct_service_call_counterField;

        private STRUCT_FAX_VALUE_INFO_ENTRY[] struct_fax_value_infoField;

        private STRUCT_FAX_STRING_INFO_ENTRY[] struct_fax_string_infoField;

        private STRUCT_FAX_INITIALIZE_INFO_ENTRY[] struct_fax_initialize_infoField;

        private STRUCT_FAX_ON_OFF_INFO_ENTRY[] struct_fax_on_off_infoField;

        private STRUCT_FAX_LINE_TYPE_INFO_ENTRY[] struct_fax_line_type_infoField;

        private STRUCT_FAX_REMOTE_MODE_INFO_ENTRY[] struct_fax_remote_mode_infoField;

        private STRUCT_FAX_TX_SPEED_INFO_ENTRY[] struct_fax_tx_speed_infoField;

        private STRUCT_FAX_RX_SPEED_INFO_ENTRY[] struct_fax_rx_speed_infoField;

        private STRUCT_FAX_ECHO_TIME_INFO_ENTRY[] struct_fax_echo_time_infoField;

        private STRUCT_FAX_CED_PULSE_INFO_ENTRY[] struct_fax_ced_pulse_infoField;

        private STRUCT_FAX_CNG_COUNT_INFO_ENTRY[] struct_fax_cng_count_infoField;

        private STRUCT_FAX_V34_MODEM_INFO_ENTRY[] struct_fax_v34_modem_infoField;

        private STRUCT_FAX_DIS_COUNT_INFO_ENTRY[] struct_fax_dis_count_infoField;

        private STRUCT_FAX_RTN_LEVEL_INFO_ENTRY[] struct_fax_rtn_level_infoField;

        private STRUCT_FAX_G3_EQUALIZER_INFO_ENTRY[] struct_fax_g3_equalizer_infoField;

        private STRUCT_FAX_MODEM_DETECT_LEVEL_INFO_ENTRY[] struct_fax_modem_detect_level_infoField;

        private STRUCT_FAX_PBX_PSTN_CONNECTION_INFO_ENTRY[] struct_fax_pbx_pstn_connection_infoField;

        private STRUCT_FAX_PBX_EXT_CONNECTION_INFO_ENTRY[] struct_fax_pbx_ext_connection_infoField;

        private STRUCT_FAX_SOFT_SWITCH_INFO_ENTRY[] struct_fax_soft_switch_infoField;

        private STRUCT_FAX_SOFT_SWITCH_ALL_INFO_ENTRY[] struct_fax_soft_switch_all_infoField;

        private STRUCT_AC_CALIBRATION_INFO_ENTRY[] struct_ac_calibration_infoField;

        private STRUCT_BELT_CHECK_INFO_ENTRY[] struct_belt_check_infoField;

        private STRUCT_DEVELOPING_BIAS_CALIBRATION_ENTRY[] struct_developing_bias_calibrationField;

        public MAINTENANCE_REQUEST_ID_TYPE request_id
        {
            get { return this.request_idField; }
            set { this.request_idField = value; }
        }

        [XmlElement("int_value")]
        public int[] int_value
        {
            get { return this.int_valueField; }
            set { this.int_valueField = value; }
        }

        [XmlElement("string_value")]
        public string[] string_value
        {
            get { return this.string_valueField; }
            set { this.string_valueField = value; }
        }

        [XmlElement("enum_on_off")]
        public ENUM_ON_OFF_TYPE[] enum_on_off
        {
            get { return this.enum_on_offField; }
            set { this.enum_on_offField = value; }
        }

        [XmlElement("enum_on_off_error")]
        public ENUM_ON_OFF_ERROR_TYPE[] enum_on_off_error
        {
            get { return this.enum_on_off_errorField; }
            set { this.enum_on_off_errorField = value; }
        }

        [XmlElement("enum_paper_size")]
        public ENUM_PAPER_SIZE_TYPE[] enum_paper_size
        {
            get { return this.enum_paper_sizeField; }
            set { this.enum_paper_sizeField = value; }
        }

        [XmlElement("enum_destination")]
        public ENUM_DESTINATION_TYPE[] enum_destination
        {
            get { return this.enum_destinationField; }
            set { this.enum_destinationField = value; }
        }

        [XmlElement("enum_panch_destination")]
        public ENUM_PANCH_DESTINATION_TYPE[] enum_panch_destination
        {
            get { return this.enum_panch_destinationField; }
            set { this.enum_panch_destinationField = value; }
        }

        [XmlElement("enum_paper_size_detect")]
        public ENUM_PAPER_SIZE_DETECT_TYPE[] enum_paper_size_detect
        {
            get { return this.enum_paper_size_detectField; }
            set { this.enum_paper_size_detectField = value; }
        }

        [XmlElement("enum_paper_dir")]
        public ENUM_PAPER_DIR_TYPE[] enum_paper_dir
        {
            get { return this.enum_paper_dirField; }
            set { this.enum_paper_dirField = value; }
        }

        [XmlElement("enum_fax_port")]
        public ENUM_FAX_PORT_TYPE[] enum_fax_port
        {
            get { return this.enum_fax_portField; }
            set { this.enum_fax_portField = value; }
        }

        [XmlElement("enum_fax_width_for_11")]
        public ENUM_FAX_WIDTH_FOR_11_TYPE[] enum_fax_width_for_11
        {
            get { return this.enum_fax_width_for_11Field; }
            set { this.enum_fax_width_for_11Field = value; }
        }

        [XmlElement("enum_count_threshold")]
        public ENUM_COUNT_THRESHOLD_TYPE[] enum_count_threshold
        {
            get { return this.enum_count_thresholdField; }
            set { this.enum_count_thresholdField = value; }
        }

        [XmlElement("enum_count_timing")]
        public ENUM_COUNT_TIMING_TYPE[] enum_count_timing
        {
            get { return this.enum_count_timingField; }
            set { this.enum_count_timingField = value; }
        }

        [XmlElement("enum_charge_count_mode")]
        public ENUM_CHARGE_COUNT_MODE_TYPE[] enum_charge_count_mode
        {
            get { return this.enum_charge_count_modeField; }
            set { this.enum_charge_count_modeField = value; }
        }

        [XmlElement("enum_ac_gain")]
        public ENUM_AC_GAIN_TYPE[] enum_ac_gain
        {
            get { return this.enum_ac_gainField; }
            set { this.enum_ac_gainField = value; }
        }

        [XmlElement("enum_mc_dc_bias_mode")]
        public ENUM_MC_DC_BIAS_MODE_TYPE[] enum_mc_dc_bias_mode
        {
            get { return this.enum_mc_dc_bias_modeField; }
            set { this.enum_mc_dc_bias_modeField = value; }
        }

        [XmlElement("enum_charge_high_altitude_mode")]
        public ENUM_CHARGE_HIGH_ALTITUDE_MODE_TYPE[] enum_charge_high_altitude_mode
        {
            get { return this.enum_charge_high_altitude_modeField; }
            set { this.enum_charge_high_altitude_modeField = value; }
        }

        [XmlElement("enum_drum_protect_mode")]
        public ENUM_DRUM_PROTECT_MODE_TYPE[] enum_drum_protect_mode
        {
            get { return this.enum_drum_protect_modeField; }
            set { this.enum_drum_protect_modeField = value; }
        }

        [XmlElement("enum_color_print_run_mode")]
        public ENUM_COLOR_PRINT_RUN_MODE_TYPE[] enum_color_print_run_mode
        {
            get { return this.enum_color_print_run_modeField; }
            set { this.enum_color_print_run_modeField = value; }
        }

        [XmlElement("enum_ac_calib_high_altitude_mode")]
        public ENUM_AC_CALIB_HIGH_ALTITUDE_MODE_TYPE[] enum_ac_calib_high_altitude_mode
        {
            get { return this.enum_ac_calib_high_altitude_modeField; }
            set { this.enum_ac_calib_high_altitude_modeField = value; }
        }

        [XmlElement("enum_warmup_calib_type")]
        public ENUM_WARMUP_CALIB_TYPE[] enum_warmup_calib_type
        {
            get { return this.enum_warmup_calib_typeField; }
            set { this.enum_warmup_calib_typeField = value; }
        }

        [XmlElement("enum_lsu_cleaning_timing")]
        public ENUM_LSU_CLEANING_TIMING_TYPE[] enum_lsu_cleaning_timing
        {
            get { return this.enum_lsu_cleaning_timingField; }
            set { this.enum_lsu_cleaning_timingField = value; }
        }

        [XmlElement("enum_acs_mode")]
        public ENUM_ACS_MODE_TYPE[] enum_acs_mode
        {
            get { return this.enum_acs_modeField; }
            set { this.enum_acs_modeField = value; }
        }

        [XmlElement("enum_developing_bias_high_altitude")]
        public ENUM_DEVELOPING_BIAS_HIGH_ALTITUDE_TYPE[] enum_developing_bias_high_altitude
        {
            get { return this.enum_developing_bias_high_altitudeField; }
            set { this.enum_developing_bias_high_altitudeField = value; }
        }

        [XmlElement("enum_toner_apply_mode")]
        public ENUM_TONER_APPLY_MODE_TYPE[] enum_toner_apply_mode
        {
            get { return this.enum_toner_apply_modeField; }
            set { this.enum_toner_apply_modeField = value; }
        }

        [XmlElement("enum_fuser_low_power_mode")]
        public ENUM_FUSER_LOW_POWER_MODE_TYPE[] enum_fuser_low_power_mode
        {
            get { return this.enum_fuser_low_power_modeField; }
            set { this.enum_fuser_low_power_modeField = value; }
        }

        [XmlElement("enum_fuser_grain_mode")]
        public ENUM_FUSER_GRAIN_MODE_TYPE[] enum_fuser_grain_mode
        {
            get { return this.enum_fuser_grain_modeField; }
            set { this.enum_fuser_grain_modeField = value; }
        }

        [XmlElement("enum_print_pg_job_info")]
        public ENUM_PRINT_PG_JOB_INFO_TYPE[] enum_print_pg_job_info
        {
            get { return this.enum_print_pg_job_infoField; }
            set { this.enum_print_pg_job_infoField = value; }
        }

        [XmlElement("enum_developing_bias_altitude_adjustment")]
        public ENUM_DEVELOPING_BIAS_ALTITUDE_ADJUSTMENT_TYPE[] enum_developing_bias_altitude_adjustment
        {
            get { return this.enum_developing_bias_altitude_adjustmentField; }
            set { this.enum_developing_bias_altitude_adjustmentField = value; }
        }

        [XmlElement("enum_toner_cnt_lock_mode")]
        public ENUM_TONER_CNT_LOCK_MODE_TYPE[] enum_toner_cnt_lock_mode
        {
            get { return this.enum_toner_cnt_lock_modeField; }
            set { this.enum_toner_cnt_lock_modeField = value; }
        }

        [XmlElement("enum_fax_image_backup_storage")]
        public ENUM_FAX_IMAGE_BACKUP_STORAGE_TYPE[] enum_fax_image_backup_storage
        {
            get { return this.enum_fax_image_backup_storageField; }
            set { this.enum_fax_image_backup_storageField = value; }
        }

        [XmlElement("enum_wst_tonercnt_reuse_disp_mode")]
        public ENUM_WST_TONERCNT_REUSE_DISP_MODE_TYPE[] enum_wst_tonercnt_reuse_disp_mode
        {
            get { return this.enum_wst_tonercnt_reuse_disp_modeField; }
            set { this.enum_wst_tonercnt_reuse_disp_modeField = value; }
        }

        [XmlElement("enum_correcting_black_line")]
        public ENUM_CORRECTING_BLACK_LINE_TYPE[] enum_correcting_black_line
        {
            get { return this.enum_correcting_black_lineField; }
            set { this.enum_correcting_black_lineField = value; }
        }

        [XmlElement("enum_decurler_setting")]
        public ENUM_DECURLER_SETTING_TYPE[] enum_decurler_setting
        {
            get { return this.enum_decurler_settingField; }
            set { this.enum_decurler_settingField = value; }
        }

        [XmlElement("enum_first_print_position")]
        public ENUM_FIRST_PRINT_POSITION_TYPE[] enum_first_print_position
        {
            get { return this.enum_first_print_positionField; }
            set { this.enum_first_print_positionField = value; }
        }

        [XmlElement("enum_color_cycle_kind")]
        public ENUM_COLOR_CYCLE_KIND_TYPE[] enum_color_cycle_kind
        {
            get { return this.enum_color_cycle_kindField; }
            set { this.enum_color_cycle_kindField = value; }
        }

        [XmlElement("struct_jam_counter")]
        public STRUCT_JAM_COUNTER_ENTRY[] struct_jam_counter
        {
            get { return this.struct_jam_counterField; }
            set { this.struct_jam_counterField = value; }
        }

        [XmlElement("struct_service_call_counter")]
        public STRUCT_SERVICE_CALL_COUNTER_ENTRY[] struct_service_call_counter
        {
            get { return this.struct_service_call_counterField; }
            set { this.struct_service_call_counterField = value; }
        }

        [XmlElement("struct_fax_value_info")]
        public STRUCT_FAX_VALUE_INFO_ENTRY[] struct_fax_value_info
        {
            get { return this.struct_fax_value_infoField; }
            set { this.struct_fax_value_infoField = value; }
        }

        [XmlElement("struct_fax_string_info")]
        public STRUCT_FAX_STRING_INFO_ENTRY[] struct_fax_string_info
        {
            get { return this.struct_fax_string_infoField; }
            set { this.struct_fax_string_infoField = value; }
        }

        [XmlElement("struct_fax_initialize_info")]
        public STRUCT_FAX_INITIALIZE_INFO_ENTRY[] struct_fax_initialize_info
        {
            get { return this.struct_fax_initialize_infoField; }
            set { this.struct_fax_initialize_infoField = value; }
        }

        [XmlElement("struct_fax_on_off_info")]
        public STRUCT_FAX_ON_OFF_INFO_ENTRY[] struct_fax_on_off_info
        {
            get { return this.struct_fax_on_off_infoField; }
            set { this.struct_fax_on_off_infoField = value; }
        }

        [XmlElement("struct_fax_line_type_info")]
        public STRUCT_FAX_LINE_TYPE_INFO_ENTRY[] struct_fax_line_type_info
        {
            get { return this.struct_fax_line_type_infoField; }
            set { this.struct_fax_line_type_infoField = value; }
        }

        [XmlElement("struct_fax_remote_mode_info")]
        public STRUCT_FAX_REMOTE_MODE_INFO_ENTRY[] struct_fax_remote_mode_info
        {
            get { return this.struct_fax_remote_mode_infoField; }
            set { this.struct_fax_remote_mode_infoField = value; }
        }

        [XmlElement("struct_fax_tx_speed_info")]
        public STRUCT_FAX_TX_SPEED_INFO_ENTRY[] struct_fax_tx_speed_info
        {
            get { return this.struct_fax_tx_speed_infoField; }
            set { this.struct_fax_tx_speed_infoField = value; }
        }

        [XmlElement("struct_fax_rx_speed_info")]
        public STRUCT_FAX_RX_SPEED_INFO_ENTRY[] struct_fax_rx_speed_info
        {
            get { return this.struct_fax_rx_speed_infoField; }
            set { this.struct_fax_rx_speed_infoField = value; }
        }

        [XmlElement("struct_fax_echo_time_info")]
        public STRUCT_FAX_ECHO_TIME_INFO_ENTRY[] struct_fax_echo_time_info
        {
            get { return this.struct_fax_echo_time_infoField; }
            set { this.struct_fax_echo_time_infoField = value; }
        }

        [XmlElement("struct_fax_ced_pulse_info")]
        public STRUCT_FAX_CED_PULSE_INFO_ENTRY[] struct_fax_ced_pulse_info
        {
            get { return this.struct_fax_ced_pulse_infoField; }
            set { this.struct_fax_ced_pulse_infoField = value; }
        }

        [XmlElement("struct_fax_cng_count_info")]
        public STRUCT_FAX_CNG_COUNT_INFO_ENTRY[] struct_fax_cng_count_info
        {
            get { return this.struct_fax_cng_count_infoField; }
            set { this.struct_fax_cng_count_infoField = value; }
        }

        [XmlElement("struct_fax_v34_modem_info")]
        public STRUCT_FAX_V34_MODEM_INFO_ENTRY[] struct_fax_v34_modem_info
        {
            get { return this.struct_fax_v34_modem_infoField; }
            set { this.struct_fax_v34_modem_infoField = value; }
        }

        [XmlElement("struct_fax_dis_count_info")]
        public STRUCT_FAX_DIS_COUNT_INFO_ENTRY[] struct_fax_dis_count_info
        {
            get { return this.struct_fax_dis_count_infoField; }
            set { this.struct_fax_dis_count_infoField = value; }
        }

        [XmlElement("struct_fax_rtn_level_info")]
        public STRUCT_FAX_RTN_LEVEL_INFO_ENTRY[] struct_fax_rtn_level_info
        {
            get { return this.struct_fax_rtn_level_infoField; }
            set { this.struct_fax_rtn_level_infoField = value; }
        }

        [XmlElement("struct_fax_g3_equalizer_info")]
        public STRUCT_FAX_G3_EQUALIZER_INFO_ENTRY[] struct_fax_g3_equalizer_info
        {
            get { return this.struct_fax_g3_equalizer_infoField; }
            set { this.struct_fax_g3_equalizer_infoField = value; }
        }

        [XmlElement("struct_fax_modem_detect_level_info")]
        public STRUCT_FAX_MODEM_DETECT_LEVEL_INFO_ENTRY[] struct_fax_modem_detect_level_info
        {
            get { return this.struct_fax_modem_detect_level_infoField; }
            set { this.struct_fax_modem_detect_level_infoField = value; }
        }

        [XmlElement("struct_fax_pbx_pstn_connection_info")]
        public STRUCT_FAX_PBX_PSTN_CONNECTION_INFO_ENTRY[] struct_fax_pbx_pstn_connection_info
        {
            get { return this.struct_fax_pbx_pstn_connection_infoField; }
            set { this.struct_fax_pbx_pstn_connection_infoField = value; }
        }

        [XmlElement("struct_fax_pbx_ext_connection_info")]
        public STRUCT_FAX_PBX_EXT_CONNECTION_INFO_ENTRY[] struct_fax_pbx_ext_connection_info
        {
            get { return this.struct_fax_pbx_ext_connection_infoField; }
            set { this.struct_fax_pbx_ext_connection_infoField = value; }
        }

        [XmlElement("struct_fax_soft_switch_info")]
        public STRUCT_FAX_SOFT_SWITCH_INFO_ENTRY[] struct_fax_soft_switch_info
        {
            get { return this.struct_fax_soft_switch_infoField; }
            set { this.struct_fax_soft_switch_infoField = value; }
        }

        [XmlElement("struct_fax_soft_switch_all_info")]
        public STRUCT_FAX_SOFT_SWITCH_ALL_INFO_ENTRY[] struct_fax_soft_switch_all_info
        {
            get { return this.struct_fax_soft_switch_all_infoField; }
            set { this.struct_fax_soft_switch_all_infoField = value; }
        }

        [XmlElement("struct_ac_calibration_info")]
        public STRUCT_AC_CALIBRATION_INFO_ENTRY[] struct_ac_calibration_info
        {
            get { return this.struct_ac_calibration_infoField; }
            set { this.struct_ac_calibration_infoField = value; }
        }

        [XmlElement("struct_belt_check_info")]
        public STRUCT_BELT_CHECK_INFO_ENTRY[] struct_belt_check_info
        {
            get { return this.struct_belt_check_infoField; }
            set { this.struct_belt_check_infoField = value; }
        }

        [XmlElement("struct_developing_bias_calibration")]
        public STRUCT_DEVELOPING_BIAS_CALIBRATION_ENTRY[] struct_developing_bias_calibration
        {
            get { return this.struct_developing_bias_calibrationField; }
            set { this.struct_developing_bias_calibrationField = value; }
        }
    }
}
