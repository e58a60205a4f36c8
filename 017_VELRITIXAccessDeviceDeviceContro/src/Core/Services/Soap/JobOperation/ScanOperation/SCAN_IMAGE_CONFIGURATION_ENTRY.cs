namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.ScanOperation
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/scan_operation")]
    public class SCAN_IMAGE_CONFIGURATION_ENTRY
    {

        private COLOR_SELECTION_TYPE color_selectionField;

        private bool color_selectionFieldSpecified;

        private EXPOSURE_LEVEL_TYPE exposure_levelField;

        private bool exposure_levelFieldSpecified;

        private BACKGROUND_EXPOSURE_ADJUST_TYPE background_exposure_adjustField;

        private bool background_exposure_adjustFieldSpecified;

        private SHARPNESS_TYPE sharpnessField;

        private bool sharpnessFieldSpecified;

        private SCAN_RESOLUTION_TYPE scan_resolutionField;

        private bool scan_resolutionFieldSpecified;

        private BORDER_ERASE_ENTRY border_eraseField;

        private ON_OFF_TYPE continuous_scan_modeField;

        private bool continuous_scan_modeFieldSpecified;

        private DUPLEX_MODE_TYPE duplex_modeField;

        private bool duplex_modeFieldSpecified;

        private BINDING_TYPE bindingField;

        private bool bindingFieldSpecified;

        private ON_OFF_TYPE multi_page_formField;

        private bool multi_page_formFieldSpecified;

        private ORIGINAL_SIZE_MIXED_TYPE original_size_mixedField;

        private bool original_size_mixedFieldSpecified;

        private ON_OFF_TYPE prevent_bleed_throughField;

        private bool prevent_bleed_throughFieldSpecified;

        private SHARPNESS_TYPE sharpness_emphasisField;

        private bool sharpness_emphasisFieldSpecified;

        private SHARPNESS_MODE_TYPE sharpness_modeField;

        private bool sharpness_modeFieldSpecified;

        private OCR_ENTRY ocrField;

        private SILENT_MODE_TYPE silent_modeField;

        private bool silent_modeFieldSpecified;

        /// <remarks/>
        public COLOR_SELECTION_TYPE color_selection
        {
            get
            {
                return this.color_selectionField;
            }
            set
            {
                this.color_selectionField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool color_selectionSpecified
        {
            get
            {
                return this.color_selectionFieldSpecified;
            }
            set
            {
                this.color_selectionFieldSpecified = value;
            }
        }

        /// <remarks/>
        public EXPOSURE_LEVEL_TYPE exposure_level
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
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool exposure_levelSpecified
        {
            get
            {
                return this.exposure_levelFieldSpecified;
            }
            set
            {
                this.exposure_levelFieldSpecified = value;
            }
        }

        /// <remarks/>
        public BACKGROUND_EXPOSURE_ADJUST_TYPE background_exposure_adjust
        {
            get
            {
                return this.background_exposure_adjustField;
            }
            set
            {
                this.background_exposure_adjustField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool background_exposure_adjustSpecified
        {
            get
            {
                return this.background_exposure_adjustFieldSpecified;
            }
            set
            {
                this.background_exposure_adjustFieldSpecified = value;
            }
        }

        /// <remarks/>
        public SHARPNESS_TYPE sharpness
        {
            get
            {
                return this.sharpnessField;
            }
            set
            {
                this.sharpnessField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool sharpnessSpecified
        {
            get
            {
                return this.sharpnessFieldSpecified;
            }
            set
            {
                this.sharpnessFieldSpecified = value;
            }
        }

        /// <remarks/>
        public SCAN_RESOLUTION_TYPE scan_resolution
        {
            get
            {
                return this.scan_resolutionField;
            }
            set
            {
                this.scan_resolutionField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool scan_resolutionSpecified
        {
            get
            {
                return this.scan_resolutionFieldSpecified;
            }
            set
            {
                this.scan_resolutionFieldSpecified = value;
            }
        }

        /// <remarks/>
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

        /// <remarks/>
        public ON_OFF_TYPE continuous_scan_mode
        {
            get
            {
                return this.continuous_scan_modeField;
            }
            set
            {
                this.continuous_scan_modeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool continuous_scan_modeSpecified
        {
            get
            {
                return this.continuous_scan_modeFieldSpecified;
            }
            set
            {
                this.continuous_scan_modeFieldSpecified = value;
            }
        }

        /// <remarks/>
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

        /// <remarks/>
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

        /// <remarks/>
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

        /// <remarks/>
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

        /// <remarks/>
        public ON_OFF_TYPE multi_page_form
        {
            get
            {
                return this.multi_page_formField;
            }
            set
            {
                this.multi_page_formField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool multi_page_formSpecified
        {
            get
            {
                return this.multi_page_formFieldSpecified;
            }
            set
            {
                this.multi_page_formFieldSpecified = value;
            }
        }

        /// <remarks/>
        public ORIGINAL_SIZE_MIXED_TYPE original_size_mixed
        {
            get
            {
                return this.original_size_mixedField;
            }
            set
            {
                this.original_size_mixedField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool original_size_mixedSpecified
        {
            get
            {
                return this.original_size_mixedFieldSpecified;
            }
            set
            {
                this.original_size_mixedFieldSpecified = value;
            }
        }

        /// <remarks/>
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

        /// <remarks/>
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

        /// <remarks/>
        public SHARPNESS_TYPE sharpness_emphasis
        {
            get
            {
                return this.sharpness_emphasisField;
            }
            set
            {
                this.sharpness_emphasisField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool sharpness_emphasisSpecified
        {
            get
            {
                return this.sharpness_emphasisFieldSpecified;
            }
            set
            {
                this.sharpness_emphasisFieldSpecified = value;
            }
        }

        /// <remarks/>
        public SHARPNESS_MODE_TYPE sharpness_mode
        {
            get
            {
                return this.sharpness_modeField;
            }
            set
            {
                this.sharpness_modeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool sharpness_modeSpecified
        {
            get
            {
                return this.sharpness_modeFieldSpecified;
            }
            set
            {
                this.sharpness_modeFieldSpecified = value;
            }
        }

        /// <remarks/>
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

        /// <remarks/>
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

        /// <remarks/>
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
