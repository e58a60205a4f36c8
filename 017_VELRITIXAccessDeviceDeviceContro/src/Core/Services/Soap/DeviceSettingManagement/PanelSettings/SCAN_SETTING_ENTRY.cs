namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class SCAN_SETTING_ENTRY
    {
        private ON_OFF_TYPE prevent_bleed_throughField;
        private bool prevent_bleed_throughFieldSpecified;
        private ZOOM_SETTING_ENTRY zoom_settingField;
        private ORIGINAL_SIZE_SETTING_ENTRY original_sizeField;
        private DUPLEX_MODE_TYPE duplex_modeField;
        private bool duplex_modeFieldSpecified;
        private BINDING_TYPE bindingField;
        private bool bindingFieldSpecified;
        private IMAGE_SETTING_ENTRY image_settingField;
        private FILE_SEPARATION_TYPE file_separationField;
        private bool file_separationFieldSpecified;
        private CONTINUOUS_SCAN_ENTRY continuous_scanField;
        private BORDER_ERASE_ENTRY border_eraseField;
        private SCAN_COLOR_SETTING_ENTRY color_settingField;
        private SHARPNESS_SETTING_ENTRY sharpness_settingField;
        private BACKGROUND_EXPOSURE_SETTING_ENTRY background_exposure_settingField;
        private OCR_ENTRY ocrField;
        private ON_OFF_TYPE blank_page_skipField;
        private bool blank_page_skipFieldSpecified;
        private BLANK_PAGE_DETECTIVE_LEVEL_TYPE blank_page_detective_levelField;
        private bool blank_page_detective_levelFieldSpecified;
        private ADJUST_LEVEL_TYPE contrastField;
        private bool contrastFieldSpecified;
        private int file_separation_per_pageField;
        private bool file_separation_per_pageFieldSpecified;
        private ON_OFF_TYPE outside_eraseField;
        private bool outside_eraseFieldSpecified;
        public ON_OFF_TYPE prevent_bleed_through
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
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool prevent_bleed_throughSpecified
        {
            get
            {
                return this.prevent_bleed_throughFieldSpecified;
            }
            set
            {
                this.prevent_bleed_throughFieldSpecified = value;
            }
        }
        public ZOOM_SETTING_ENTRY zoom_setting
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
        public ORIGINAL_SIZE_SETTING_ENTRY original_size
        {
            get
            {
                return this.original_sizeField;
            }
            set
            {
                this.original_sizeField = value;
            }
        }
        public DUPLEX_MODE_TYPE duplex_mode
        {
            get
            {
                return this.duplex_modeField;
            }
            set
            {
                this.duplex_modeField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool duplex_modeSpecified
        {
            get
            {
                return this.duplex_modeFieldSpecified;
            }
            set
            {
                this.duplex_modeFieldSpecified = value;
            }
        }
        public BINDING_TYPE binding
        {
            get
            {
                return this.bindingField;
            }
            set
            {
                this.bindingField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool bindingSpecified
        {
            get
            {
                return this.bindingFieldSpecified;
            }
            set
            {
                this.bindingFieldSpecified = value;
            }
        }
        public IMAGE_SETTING_ENTRY image_setting
        {
            get
            {
                return this.image_settingField;
            }
            set
            {
                this.image_settingField = value;
            }
        }
        public FILE_SEPARATION_TYPE file_separation
        {
            get
            {
                return this.file_separationField;
            }
            set
            {
                this.file_separationField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool file_separationSpecified
        {
            get
            {
                return this.file_separationFieldSpecified;
            }
            set
            {
                this.file_separationFieldSpecified = value;
            }
        }
        public CONTINUOUS_SCAN_ENTRY continuous_scan
        {
            get
            {
                return this.continuous_scanField;
            }
            set
            {
                this.continuous_scanField = value;
            }
        }
        public BORDER_ERASE_ENTRY border_erase
        {
            get
            {
                return this.border_eraseField;
            }
            set
            {
                this.border_eraseField = value;
            }
        }
        public SCAN_COLOR_SETTING_ENTRY color_setting
        {
            get
            {
                return this.color_settingField;
            }
            set
            {
                this.color_settingField = value;
            }
        }
        public SHARPNESS_SETTING_ENTRY sharpness_setting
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
        public BACKGROUND_EXPOSURE_SETTING_ENTRY background_exposure_setting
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
        public OCR_ENTRY ocr
        {
            get
            {
                return this.ocrField;
            }
            set
            {
                this.ocrField = value;
            }
        }
        public ON_OFF_TYPE blank_page_skip
        {
            get
            {
                return this.blank_page_skipField;
            }
            set
            {
                this.blank_page_skipField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool blank_page_skipSpecified
        {
            get
            {
                return this.blank_page_skipFieldSpecified;
            }
            set
            {
                this.blank_page_skipFieldSpecified = value;
            }
        }
        public BLANK_PAGE_DETECTIVE_LEVEL_TYPE blank_page_detective_level
        {
            get
            {
                return this.blank_page_detective_levelField;
            }
            set
            {
                this.blank_page_detective_levelField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool blank_page_detective_levelSpecified
        {
            get
            {
                return this.blank_page_detective_levelFieldSpecified;
            }
            set
            {
                this.blank_page_detective_levelFieldSpecified = value;
            }
        }
        public ADJUST_LEVEL_TYPE contrast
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
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool contrastSpecified
        {
            get
            {
                return this.contrastFieldSpecified;
            }
            set
            {
                this.contrastFieldSpecified = value;
            }
        }
        public int file_separation_per_page
        {
            get
            {
                return this.file_separation_per_pageField;
            }
            set
            {
                this.file_separation_per_pageField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool file_separation_per_pageSpecified
        {
            get
            {
                return this.file_separation_per_pageFieldSpecified;
            }
            set
            {
                this.file_separation_per_pageFieldSpecified = value;
            }
        }
        public ON_OFF_TYPE outside_erase
        {
            get
            {
                return this.outside_eraseField;
            }
            set
            {
                this.outside_eraseField = value;
            }
        }
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool outside_eraseSpecified
        {
            get
            {
                return this.outside_eraseFieldSpecified;
            }
            set
            {
                this.outside_eraseFieldSpecified = value;
            }
        }
    }
}
