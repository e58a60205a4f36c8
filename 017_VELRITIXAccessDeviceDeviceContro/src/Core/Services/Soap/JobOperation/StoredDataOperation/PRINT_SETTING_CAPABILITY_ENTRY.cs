namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.StoredDataOperation
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/job/stored_data_operation")]
    public class PRINT_SETTING_CAPABILITY_ENTRY
    {
        
        private ADJUST_LEVEL_TYPE_CAPABILITY_ENTRY saturation_adjustmentField;
        
        private VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY copiesField;
        
        private ECOPRINT_CAPABILITY_ENTRY ecoprintField;
        
        private PAPER_SOURCE_CAPABILITY_ENTRY paper_sourceField;
        
        private PAPER_EJECT_CAPABILITY_ENTRY paper_ejectField;
        
        private COMBINE_SETTING_CAPABILITY_ENTRY combine_settingField;
        
        private PRINT_DUPLEX_SETTING_CAPABILITY_ENTRY print_duplex_settingField;
        
        private BOOKLET_SETTING_CAPABILITY_ENTRY booklet_settingField;
        
        private MARGIN_SETTING_CAPABILITY_ENTRY margin_settingField;
        
        private FORM_OVERLAY_SETTING_CAPABILITY_ENTRY form_overlay_settingField;
        
        private PAGE_SETTING_CAPABILITY_ENTRY page_settingField;
        
        private BOOKLET_COVER_TYPE_CAPABILITY_ENTRY coverField;
        
        private JPEG_PRINT_MODE_TYPE_CAPABILITY_ENTRY jpeg_print_modeField;
        
        private ON_OFF_TYPE_CAPABILITY_ENTRY xps_fit_to_pageField;
        
        private COVER_PRINT_TYPE_CAPABILITY_ENTRY front_coverField;
        
        private COVER_PRINT_TYPE_CAPABILITY_ENTRY back_coverField;
        
        /// <remarks/>
        public ADJUST_LEVEL_TYPE_CAPABILITY_ENTRY saturation_adjustment
        {
            get
            {
                return this.saturation_adjustmentField;
            }
            set
            {
                this.saturation_adjustmentField = value;
            }
        }
        
        /// <remarks/>
        public VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY copies
        {
            get
            {
                return this.copiesField;
            }
            set
            {
                this.copiesField = value;
            }
        }
        
        /// <remarks/>
        public ECOPRINT_CAPABILITY_ENTRY ecoprint
        {
            get
            {
                return this.ecoprintField;
            }
            set
            {
                this.ecoprintField = value;
            }
        }
        
        /// <remarks/>
        public PAPER_SOURCE_CAPABILITY_ENTRY paper_source
        {
            get
            {
                return this.paper_sourceField;
            }
            set
            {
                this.paper_sourceField = value;
            }
        }
        
        /// <remarks/>
        public PAPER_EJECT_CAPABILITY_ENTRY paper_eject
        {
            get
            {
                return this.paper_ejectField;
            }
            set
            {
                this.paper_ejectField = value;
            }
        }
        
        /// <remarks/>
        public COMBINE_SETTING_CAPABILITY_ENTRY combine_setting
        {
            get
            {
                return this.combine_settingField;
            }
            set
            {
                this.combine_settingField = value;
            }
        }
        
        /// <remarks/>
        public PRINT_DUPLEX_SETTING_CAPABILITY_ENTRY print_duplex_setting
        {
            get
            {
                return this.print_duplex_settingField;
            }
            set
            {
                this.print_duplex_settingField = value;
            }
        }
        
        /// <remarks/>
        public BOOKLET_SETTING_CAPABILITY_ENTRY booklet_setting
        {
            get
            {
                return this.booklet_settingField;
            }
            set
            {
                this.booklet_settingField = value;
            }
        }
        
        /// <remarks/>
        public MARGIN_SETTING_CAPABILITY_ENTRY margin_setting
        {
            get
            {
                return this.margin_settingField;
            }
            set
            {
                this.margin_settingField = value;
            }
        }
        
        /// <remarks/>
        public FORM_OVERLAY_SETTING_CAPABILITY_ENTRY form_overlay_setting
        {
            get
            {
                return this.form_overlay_settingField;
            }
            set
            {
                this.form_overlay_settingField = value;
            }
        }
        
        /// <remarks/>
        public PAGE_SETTING_CAPABILITY_ENTRY page_setting
        {
            get
            {
                return this.page_settingField;
            }
            set
            {
                this.page_settingField = value;
            }
        }
        
        /// <remarks/>
        public BOOKLET_COVER_TYPE_CAPABILITY_ENTRY cover
        {
            get
            {
                return this.coverField;
            }
            set
            {
                this.coverField = value;
            }
        }
        
        /// <remarks/>
        public JPEG_PRINT_MODE_TYPE_CAPABILITY_ENTRY jpeg_print_mode
        {
            get
            {
                return this.jpeg_print_modeField;
            }
            set
            {
                this.jpeg_print_modeField = value;
            }
        }
        
        /// <remarks/>
        public ON_OFF_TYPE_CAPABILITY_ENTRY xps_fit_to_page
        {
            get
            {
                return this.xps_fit_to_pageField;
            }
            set
            {
                this.xps_fit_to_pageField = value;
            }
        }
        
        /// <remarks/>
        public COVER_PRINT_TYPE_CAPABILITY_ENTRY front_cover
        {
            get
            {
                return this.front_coverField;
            }
            set
            {
                this.front_coverField = value;
            }
        }
        
        /// <remarks/>
        public COVER_PRINT_TYPE_CAPABILITY_ENTRY back_cover
        {
            get
            {
                return this.back_coverField;
            }
            set
            {
                this.back_coverField = value;
            }
        }
    }
}
