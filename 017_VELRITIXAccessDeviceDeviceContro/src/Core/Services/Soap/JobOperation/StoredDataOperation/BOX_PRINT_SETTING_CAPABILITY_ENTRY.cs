namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.StoredDataOperation
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/job/stored_data_operation")]
    public class BOX_PRINT_SETTING_CAPABILITY_ENTRY
    {
        
        private JOB_FINISH_NOTICE_CAPABILITY_ENTRY job_finish_noticeField;
        
        private PRIORITY_OVERRIDE_SETTING_TYPE_CAPABILITY_ENTRY priority_override_settingField;
        
        private PRINT_SETTING_CAPABILITY_ENTRY print_settingField;
        
        private IMAGE_EDIT_SETTING_CAPABILITY_ENTRY image_edit_settingField;
        
        private ON_OFF_TYPE_CAPABILITY_ENTRY delete_after_printedField;
        
        private ZOOM_SETTING_CAPABILITY_ENTRY zoom_settingField;
        
        private BATES_STAMP_CAPABILITY_ENTRY bates_stampField;
        
        private FINISHING_PROCESS_SETTING_CAPABILITY_ENTRY finishing_process_settingField;
        
        private ADJUST_LEVEL_TYPE_CAPABILITY_ENTRY exposure_levelField;
        
        private ORIGINAL_IMAGE_TYPE_CAPABILITY_ENTRY original_imageField;
        
        private ON_OFF_TYPE_CAPABILITY_ENTRY prevent_bleed_throughField;
        
        private COLOR_MODE_TYPE_CAPABILITY_ENTRY color_modeField;
        
        private SHARPNESS_SETTING_CAPABILITY_ENTRY sharpness_settingField;
        
        private BACKGROUND_EXPOSURE_SETTING_CAPABILITY_ENTRY background_exposure_settingField;
        
        private HUE_ADJUSTMENT_SETTING_CAPABILITY_ENTRY hue_adjustment_settingField;
        
        private COLOR_BALANCE_SETTING_CAPABILITY_ENTRY color_balance_settingField;
        
        private ONE_TOUGH_QUALITY_SETTING_CAPABILITY_ENTRY one_touch_quality_settingField;
        
        private FILE_NAME_CAPABILITY_ENTRY file_nameField;
        
        private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY encryption_pdf_passwordField;
        
        private USE_FILE_SETTING_FOR_PRINT_CAPABILITY_ENTRY use_file_settingField;
        
        private OUTPUT_CUSTOM_RANGE_SETTING_CAPABILITY_ENTRY print_custom_range_settingField;
        
        private SILENT_MODE_TYPE_CAPABILITY_ENTRY silent_modeField;
        
        private ADJUST_LEVEL_TYPE_CAPABILITY_ENTRY contrastField;
        
        /// <remarks/>
        public JOB_FINISH_NOTICE_CAPABILITY_ENTRY job_finish_notice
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
        
        /// <remarks/>
        public PRIORITY_OVERRIDE_SETTING_TYPE_CAPABILITY_ENTRY priority_override_setting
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
        
        /// <remarks/>
        public PRINT_SETTING_CAPABILITY_ENTRY print_setting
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
        
        /// <remarks/>
        public IMAGE_EDIT_SETTING_CAPABILITY_ENTRY image_edit_setting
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
        
        /// <remarks/>
        public ON_OFF_TYPE_CAPABILITY_ENTRY delete_after_printed
        {
            get
            {
                return this.delete_after_printedField;
            }
            set
            {
                this.delete_after_printedField = value;
            }
        }
        
        /// <remarks/>
        public ZOOM_SETTING_CAPABILITY_ENTRY zoom_setting
        {
            get
            {
                return this.zoom_settingField;
            }
            set
            {
                this.zoom_settingField = value;
            }
        }
        
        /// <remarks/>
        public BATES_STAMP_CAPABILITY_ENTRY bates_stamp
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
        
        /// <remarks/>
        public FINISHING_PROCESS_SETTING_CAPABILITY_ENTRY finishing_process_setting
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
        
        /// <remarks/>
        public ADJUST_LEVEL_TYPE_CAPABILITY_ENTRY exposure_level
        {
            get
            {
                return this.exposure_levelField;
            }
            set
            {
                this.exposure_levelField = value;
            }
        }
        
        /// <remarks/>
        public ORIGINAL_IMAGE_TYPE_CAPABILITY_ENTRY original_image
        {
            get
            {
                return this.original_imageField;
            }
            set
            {
                this.original_imageField = value;
            }
        }
        
        /// <remarks/>
        public ON_OFF_TYPE_CAPABILITY_ENTRY prevent_bleed_through
        {
            get
            {
                return this.prevent_bleed_throughField;
            }
            set
            {
                this.prevent_bleed_throughField = value;
            }
        }
        
        /// <remarks/>
        public COLOR_MODE_TYPE_CAPABILITY_ENTRY color_mode
        {
            get
            {
                return this.color_modeField;
            }
            set
            {
                this.color_modeField = value;
            }
        }
        
        /// <remarks/>
        public SHARPNESS_SETTING_CAPABILITY_ENTRY sharpness_setting
        {
            get
            {
                return this.sharpness_settingField;
            }
            set
            {
                this.sharpness_settingField = value;
            }
        }
        
        /// <remarks/>
        public BACKGROUND_EXPOSURE_SETTING_CAPABILITY_ENTRY background_exposure_setting
        {
            get
            {
                return this.background_exposure_settingField;
            }
            set
            {
                this.background_exposure_settingField = value;
            }
        }
        
        /// <remarks/>
        public HUE_ADJUSTMENT_SETTING_CAPABILITY_ENTRY hue_adjustment_setting
        {
            get
            {
                return this.hue_adjustment_settingField;
            }
            set
            {
                this.hue_adjustment_settingField = value;
            }
        }
        
        /// <remarks/>
        public COLOR_BALANCE_SETTING_CAPABILITY_ENTRY color_balance_setting
        {
            get
            {
                return this.color_balance_settingField;
            }
            set
            {
                this.color_balance_settingField = value;
            }
        }
        
        /// <remarks/>
        public ONE_TOUGH_QUALITY_SETTING_CAPABILITY_ENTRY one_touch_quality_setting
        {
            get
            {
                return this.one_touch_quality_settingField;
            }
            set
            {
                this.one_touch_quality_settingField = value;
            }
        }
        
        /// <remarks/>
        public FILE_NAME_CAPABILITY_ENTRY file_name
        {
            get
            {
                return this.file_nameField;
            }
            set
            {
                this.file_nameField = value;
            }
        }
        
        /// <remarks/>
        public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY encryption_pdf_password
        {
            get
            {
                return this.encryption_pdf_passwordField;
            }
            set
            {
                this.encryption_pdf_passwordField = value;
            }
        }
        
        /// <remarks/>
        public USE_FILE_SETTING_FOR_PRINT_CAPABILITY_ENTRY use_file_setting
        {
            get
            {
                return this.use_file_settingField;
            }
            set
            {
                this.use_file_settingField = value;
            }
        }
        
        /// <remarks/>
        public OUTPUT_CUSTOM_RANGE_SETTING_CAPABILITY_ENTRY print_custom_range_setting
        {
            get
            {
                return this.print_custom_range_settingField;
            }
            set
            {
                this.print_custom_range_settingField = value;
            }
        }
        
        /// <remarks/>
        public SILENT_MODE_TYPE_CAPABILITY_ENTRY silent_mode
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
        
        /// <remarks/>
        public ADJUST_LEVEL_TYPE_CAPABILITY_ENTRY contrast
        {
            get
            {
                return this.contrastField;
            }
            set
            {
                this.contrastField = value;
            }
        }
    }
}
