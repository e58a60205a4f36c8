namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings
{
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public partial class SCAN_JOB_SETTING_ENTRY {
        
        private ENLARGE_REDUCE_TYPE enlarge_reduceField;
        
        private bool enlarge_reduceFieldSpecified;
        
        private ORIGINAL_SIZE_TYPE original_size_selectionField;
        
        private bool original_size_selectionFieldSpecified;
        
        private ORIGINAL_ORIENTATION_TYPE original_orientationField;
        
        private bool original_orientationFieldSpecified;
        
        private DUPLEX_BINDING_TYPE duplex_bindingField;
        
        private bool duplex_bindingFieldSpecified;
        
        private SCAN_RESOLUTION_TYPE scan_resolutionField;
        
        private bool scan_resolutionFieldSpecified;
        
        private ORIGINAL_IMAGE_TYPE original_imageField;
        
        private bool original_imageFieldSpecified;
        
        private COLOR_MODE_TYPE color_modeField;
        
        private bool color_modeFieldSpecified;
        
        private ON_OFF_TYPE continuous_scanField;
        
        private bool continuous_scanFieldSpecified;
        
        private BORDER_ERASE_ENTRY border_eraseField;
        
        private BACK_BORDER_ERASE_TYPE back_border_eraseField;
        
        private bool back_border_eraseFieldSpecified;
        
        private ORIGINAL_IMAGE_COPY_TYPE original_image_for_copyField;
        
        private bool original_image_for_copyFieldSpecified;
        
        private ON_OFF_TYPE continuous_scan_for_faxField;
        
        private bool continuous_scan_for_faxFieldSpecified;
        
        private BACKGROUND_ADJUST_TYPE background_adjustField;
        
        private bool background_adjustFieldSpecified;
        
        private BACKGROUND_ADJUST_TYPE background_adjust_for_sendingField;
        
        private bool background_adjust_for_sendingFieldSpecified;
        
        private ON_OFF_TYPE prevent_bleed_throughField;
        
        private bool prevent_bleed_throughFieldSpecified;
        
        private ON_OFF_TYPE prevent_bleed_through_for_sendingField;
        
        private bool prevent_bleed_through_for_sendingFieldSpecified;
        
        private ON_OFF_TYPE blank_page_skipField;
        
        private bool blank_page_skipFieldSpecified;
        
        private ON_OFF_TYPE blank_page_skip_for_sendingField;
        
        private bool blank_page_skip_for_sendingFieldSpecified;
        
        private ON_OFF_TYPE continuous_scan_for_sendingField;
        
        private bool continuous_scan_for_sendingFieldSpecified;
        
        private BLANK_PAGE_DETECTIVE_LEVEL_TYPE blank_page_detective_levelField;
        
        private bool blank_page_detective_levelFieldSpecified;
        
        private BLANK_PAGE_DETECTIVE_LEVEL_TYPE blank_page_detective_level_for_sendingField;
        
        private bool blank_page_detective_level_for_sendingFieldSpecified;
        
        private ORIGINAL_ORIENTATION_TYPE original_orientation_for_sendingField;
        
        private bool original_orientation_for_sendingFieldSpecified;
        
        private ON_OFF_TYPE clipping_outside_eraseField;
        
        private bool clipping_outside_eraseFieldSpecified;
        
        private ON_OFF_TYPE outside_erase_for_copyField;
        
        private bool outside_erase_for_copyFieldSpecified;
        
        private ON_OFF_TYPE outside_erase_for_sendingField;
        
        private bool outside_erase_for_sendingFieldSpecified;
        
        private ON_OFF_TYPE outside_erase_for_storingField;
        
        private bool outside_erase_for_storingFieldSpecified;
        
        private MULTI_FEED_DETECT_TYPE multi_feed_detectField;
        
        private bool multi_feed_detectFieldSpecified;
        
        private ON_OFF_TYPE staple_detectField;
        
        private bool staple_detectFieldSpecified;
        
        private BORDER_ERASE_TYPE border_erace_mode_for_copyField;
        
        private bool border_erace_mode_for_copyFieldSpecified;
        
        private BORDER_ERASE_TYPE border_erace_mode_for_sending_storingField;
        
        private bool border_erace_mode_for_sending_storingFieldSpecified;
        
        private BORDER_ERASE_TYPE border_erace_mode_for_faxField;
        
        private bool border_erace_mode_for_faxFieldSpecified;
        
        private DETECT_FOLDED_PAPER_TYPE detect_folded_paperField;
        
        private bool detect_folded_paperFieldSpecified;
        
        private BINARIZATION_METHOD_TYPE binarization_methodField;
        
        private bool binarization_methodFieldSpecified;
        
        private IMAGE_DETECT_DETECTION_SETTING_ENTRY image_detect_detection_settingField;
        
        private ON_OFF_TYPE dp_auto_cropping_for_copyField;
        
        private bool dp_auto_cropping_for_copyFieldSpecified;
        
        private ON_OFF_TYPE dp_auto_cropping_for_sending_storingField;
        
        private bool dp_auto_cropping_for_sending_storingFieldSpecified;
        
        private ORIGINAL_TYPE original_type_for_copyField;
        
        private bool original_type_for_copyFieldSpecified;
        
        private ORIGINAL_TYPE original_type_for_sending_storingField;
        
        private bool original_type_for_sending_storingFieldSpecified;
        
        private DUPLEX_BINDING_TYPE duplex_binding_for_sending_storingField;
        
        private bool duplex_binding_for_sending_storingFieldSpecified;
        
        private BOOKLET_BINDING_TYPE booklet_binding_for_copyField;
        
        private bool booklet_binding_for_copyFieldSpecified;
        
        private BOOKLET_BINDING_TYPE booklet_binding_for_sending_storingField;
        
        private bool booklet_binding_for_sending_storingFieldSpecified;
        
        private CUSTOM_IMAGE_QUALITY_FOR_SEND_STORE_ENTRY custom_image_quality_settingField;
        
        public ENLARGE_REDUCE_TYPE enlarge_reduce {
            get {
                return this.enlarge_reduceField;
            }
            set {
                this.enlarge_reduceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool enlarge_reduceSpecified {
            get {
                return this.enlarge_reduceFieldSpecified;
            }
            set {
                this.enlarge_reduceFieldSpecified = value;
            }
        }
        
        public ORIGINAL_SIZE_TYPE original_size_selection {
            get {
                return this.original_size_selectionField;
            }
            set {
                this.original_size_selectionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool original_size_selectionSpecified {
            get {
                return this.original_size_selectionFieldSpecified;
            }
            set {
                this.original_size_selectionFieldSpecified = value;
            }
        }
        
        public ORIGINAL_ORIENTATION_TYPE original_orientation {
            get {
                return this.original_orientationField;
            }
            set {
                this.original_orientationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool original_orientationSpecified {
            get {
                return this.original_orientationFieldSpecified;
            }
            set {
                this.original_orientationFieldSpecified = value;
            }
        }
        
        public DUPLEX_BINDING_TYPE duplex_binding {
            get {
                return this.duplex_bindingField;
            }
            set {
                this.duplex_bindingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool duplex_bindingSpecified {
            get {
                return this.duplex_bindingFieldSpecified;
            }
            set {
                this.duplex_bindingFieldSpecified = value;
            }
        }
        
        public SCAN_RESOLUTION_TYPE scan_resolution {
            get {
                return this.scan_resolutionField;
            }
            set {
                this.scan_resolutionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool scan_resolutionSpecified {
            get {
                return this.scan_resolutionFieldSpecified;
            }
            set {
                this.scan_resolutionFieldSpecified = value;
            }
        }
        
        public ORIGINAL_IMAGE_TYPE original_image {
            get {
                return this.original_imageField;
            }
            set {
                this.original_imageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool original_imageSpecified {
            get {
                return this.original_imageFieldSpecified;
            }
            set {
                this.original_imageFieldSpecified = value;
            }
        }
        
        public COLOR_MODE_TYPE color_mode {
            get {
                return this.color_modeField;
            }
            set {
                this.color_modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool color_modeSpecified {
            get {
                return this.color_modeFieldSpecified;
            }
            set {
                this.color_modeFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE continuous_scan {
            get {
                return this.continuous_scanField;
            }
            set {
                this.continuous_scanField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool continuous_scanSpecified {
            get {
                return this.continuous_scanFieldSpecified;
            }
            set {
                this.continuous_scanFieldSpecified = value;
            }
        }
        
        public BORDER_ERASE_ENTRY border_erase {
            get {
                return this.border_eraseField;
            }
            set {
                this.border_eraseField = value;
            }
        }
        
        public BACK_BORDER_ERASE_TYPE back_border_erase {
            get {
                return this.back_border_eraseField;
            }
            set {
                this.back_border_eraseField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool back_border_eraseSpecified {
            get {
                return this.back_border_eraseFieldSpecified;
            }
            set {
                this.back_border_eraseFieldSpecified = value;
            }
        }
        
        public ORIGINAL_IMAGE_COPY_TYPE original_image_for_copy {
            get {
                return this.original_image_for_copyField;
            }
            set {
                this.original_image_for_copyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool original_image_for_copySpecified {
            get {
                return this.original_image_for_copyFieldSpecified;
            }
            set {
                this.original_image_for_copyFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE continuous_scan_for_fax {
            get {
                return this.continuous_scan_for_faxField;
            }
            set {
                this.continuous_scan_for_faxField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool continuous_scan_for_faxSpecified {
            get {
                return this.continuous_scan_for_faxFieldSpecified;
            }
            set {
                this.continuous_scan_for_faxFieldSpecified = value;
            }
        }
        
        public BACKGROUND_ADJUST_TYPE background_adjust {
            get {
                return this.background_adjustField;
            }
            set {
                this.background_adjustField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool background_adjustSpecified {
            get {
                return this.background_adjustFieldSpecified;
            }
            set {
                this.background_adjustFieldSpecified = value;
            }
        }
        
        public BACKGROUND_ADJUST_TYPE background_adjust_for_sending {
            get {
                return this.background_adjust_for_sendingField;
            }
            set {
                this.background_adjust_for_sendingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool background_adjust_for_sendingSpecified {
            get {
                return this.background_adjust_for_sendingFieldSpecified;
            }
            set {
                this.background_adjust_for_sendingFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE prevent_bleed_through {
            get {
                return this.prevent_bleed_throughField;
            }
            set {
                this.prevent_bleed_throughField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool prevent_bleed_throughSpecified {
            get {
                return this.prevent_bleed_throughFieldSpecified;
            }
            set {
                this.prevent_bleed_throughFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE prevent_bleed_through_for_sending {
            get {
                return this.prevent_bleed_through_for_sendingField;
            }
            set {
                this.prevent_bleed_through_for_sendingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool prevent_bleed_through_for_sendingSpecified {
            get {
                return this.prevent_bleed_through_for_sendingFieldSpecified;
            }
            set {
                this.prevent_bleed_through_for_sendingFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE blank_page_skip {
            get {
                return this.blank_page_skipField;
            }
            set {
                this.blank_page_skipField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool blank_page_skipSpecified {
            get {
                return this.blank_page_skipFieldSpecified;
            }
            set {
                this.blank_page_skipFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE blank_page_skip_for_sending {
            get {
                return this.blank_page_skip_for_sendingField;
            }
            set {
                this.blank_page_skip_for_sendingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool blank_page_skip_for_sendingSpecified {
            get {
                return this.blank_page_skip_for_sendingFieldSpecified;
            }
            set {
                this.blank_page_skip_for_sendingFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE continuous_scan_for_sending {
            get {
                return this.continuous_scan_for_sendingField;
            }
            set {
                this.continuous_scan_for_sendingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool continuous_scan_for_sendingSpecified {
            get {
                return this.continuous_scan_for_sendingFieldSpecified;
            }
            set {
                this.continuous_scan_for_sendingFieldSpecified = value;
            }
        }
        
        public BLANK_PAGE_DETECTIVE_LEVEL_TYPE blank_page_detective_level {
            get {
                return this.blank_page_detective_levelField;
            }
            set {
                this.blank_page_detective_levelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool blank_page_detective_levelSpecified {
            get {
                return this.blank_page_detective_levelFieldSpecified;
            }
            set {
                this.blank_page_detective_levelFieldSpecified = value;
            }
        }
        
        public BLANK_PAGE_DETECTIVE_LEVEL_TYPE blank_page_detective_level_for_sending {
            get {
                return this.blank_page_detective_level_for_sendingField;
            }
            set {
                this.blank_page_detective_level_for_sendingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool blank_page_detective_level_for_sendingSpecified {
            get {
                return this.blank_page_detective_level_for_sendingFieldSpecified;
            }
            set {
                this.blank_page_detective_level_for_sendingFieldSpecified = value;
            }
        }
        
        public ORIGINAL_ORIENTATION_TYPE original_orientation_for_sending {
            get {
                return this.original_orientation_for_sendingField;
            }
            set {
                this.original_orientation_for_sendingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool original_orientation_for_sendingSpecified {
            get {
                return this.original_orientation_for_sendingFieldSpecified;
            }
            set {
                this.original_orientation_for_sendingFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE clipping_outside_erase {
            get {
                return this.clipping_outside_eraseField;
            }
            set {
                this.clipping_outside_eraseField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool clipping_outside_eraseSpecified {
            get {
                return this.clipping_outside_eraseFieldSpecified;
            }
            set {
                this.clipping_outside_eraseFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE outside_erase_for_copy {
            get {
                return this.outside_erase_for_copyField;
            }
            set {
                this.outside_erase_for_copyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool outside_erase_for_copySpecified {
            get {
                return this.outside_erase_for_copyFieldSpecified;
            }
            set {
                this.outside_erase_for_copyFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE outside_erase_for_sending {
            get {
                return this.outside_erase_for_sendingField;
            }
            set {
                this.outside_erase_for_sendingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool outside_erase_for_sendingSpecified {
            get {
                return this.outside_erase_for_sendingFieldSpecified;
            }
            set {
                this.outside_erase_for_sendingFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE outside_erase_for_storing {
            get {
                return this.outside_erase_for_storingField;
            }
            set {
                this.outside_erase_for_storingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool outside_erase_for_storingSpecified {
            get {
                return this.outside_erase_for_storingFieldSpecified;
            }
            set {
                this.outside_erase_for_storingFieldSpecified = value;
            }
        }
        
        public MULTI_FEED_DETECT_TYPE multi_feed_detect {
            get {
                return this.multi_feed_detectField;
            }
            set {
                this.multi_feed_detectField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool multi_feed_detectSpecified {
            get {
                return this.multi_feed_detectFieldSpecified;
            }
            set {
                this.multi_feed_detectFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE staple_detect {
            get {
                return this.staple_detectField;
            }
            set {
                this.staple_detectField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool staple_detectSpecified {
            get {
                return this.staple_detectFieldSpecified;
            }
            set {
                this.staple_detectFieldSpecified = value;
            }
        }
        
        public BORDER_ERASE_TYPE border_erace_mode_for_copy {
            get {
                return this.border_erace_mode_for_copyField;
            }
            set {
                this.border_erace_mode_for_copyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool border_erace_mode_for_copySpecified {
            get {
                return this.border_erace_mode_for_copyFieldSpecified;
            }
            set {
                this.border_erace_mode_for_copyFieldSpecified = value;
            }
        }
        
        public BORDER_ERASE_TYPE border_erace_mode_for_sending_storing {
            get {
                return this.border_erace_mode_for_sending_storingField;
            }
            set {
                this.border_erace_mode_for_sending_storingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool border_erace_mode_for_sending_storingSpecified {
            get {
                return this.border_erace_mode_for_sending_storingFieldSpecified;
            }
            set {
                this.border_erace_mode_for_sending_storingFieldSpecified = value;
            }
        }
        
        public BORDER_ERASE_TYPE border_erace_mode_for_fax {
            get {
                return this.border_erace_mode_for_faxField;
            }
            set {
                this.border_erace_mode_for_faxField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool border_erace_mode_for_faxSpecified {
            get {
                return this.border_erace_mode_for_faxFieldSpecified;
            }
            set {
                this.border_erace_mode_for_faxFieldSpecified = value;
            }
        }
        
        public DETECT_FOLDED_PAPER_TYPE detect_folded_paper {
            get {
                return this.detect_folded_paperField;
            }
            set {
                this.detect_folded_paperField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool detect_folded_paperSpecified {
            get {
                return this.detect_folded_paperFieldSpecified;
            }
            set {
                this.detect_folded_paperFieldSpecified = value;
            }
        }
        
        public BINARIZATION_METHOD_TYPE binarization_method {
            get {
                return this.binarization_methodField;
            }
            set {
                this.binarization_methodField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool binarization_methodSpecified {
            get {
                return this.binarization_methodFieldSpecified;
            }
            set {
                this.binarization_methodFieldSpecified = value;
            }
        }
        
        public IMAGE_DETECT_DETECTION_SETTING_ENTRY image_detect_detection_setting {
            get {
                return this.image_detect_detection_settingField;
            }
            set {
                this.image_detect_detection_settingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute()]
        public ON_OFF_TYPE dp_auto_cropping_for_copy {
            get {
                return this.dp_auto_cropping_for_copyField;
            }
            set {
                this.dp_auto_cropping_for_copyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dp_auto_cropping_for_copySpecified {
            get {
                return this.dp_auto_cropping_for_copyFieldSpecified;
            }
            set {
                this.dp_auto_cropping_for_copyFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute()]
        public ON_OFF_TYPE dp_auto_cropping_for_sending_storing {
            get {
                return this.dp_auto_cropping_for_sending_storingField;
            }
            set {
                this.dp_auto_cropping_for_sending_storingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dp_auto_cropping_for_sending_storingSpecified {
            get {
                return this.dp_auto_cropping_for_sending_storingFieldSpecified;
            }
            set {
                this.dp_auto_cropping_for_sending_storingFieldSpecified = value;
            }
        }
        
        public ORIGINAL_TYPE original_type_for_copy {
            get {
                return this.original_type_for_copyField;
            }
            set {
                this.original_type_for_copyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool original_type_for_copySpecified {
            get {
                return this.original_type_for_copyFieldSpecified;
            }
            set {
                this.original_type_for_copyFieldSpecified = value;
            }
        }
        
        public ORIGINAL_TYPE original_type_for_sending_storing {
            get {
                return this.original_type_for_sending_storingField;
            }
            set {
                this.original_type_for_sending_storingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool original_type_for_sending_storingSpecified {
            get {
                return this.original_type_for_sending_storingFieldSpecified;
            }
            set {
                this.original_type_for_sending_storingFieldSpecified = value;
            }
        }
        
        public DUPLEX_BINDING_TYPE duplex_binding_for_sending_storing {
            get {
                return this.duplex_binding_for_sending_storingField;
            }
            set {
                this.duplex_binding_for_sending_storingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool duplex_binding_for_sending_storingSpecified {
            get {
                return this.duplex_binding_for_sending_storingFieldSpecified;
            }
            set {
                this.duplex_binding_for_sending_storingFieldSpecified = value;
            }
        }
        
        public BOOKLET_BINDING_TYPE booklet_binding_for_copy {
            get {
                return this.booklet_binding_for_copyField;
            }
            set {
                this.booklet_binding_for_copyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool booklet_binding_for_copySpecified {
            get {
                return this.booklet_binding_for_copyFieldSpecified;
            }
            set {
                this.booklet_binding_for_copyFieldSpecified = value;
            }
        }
        
        public BOOKLET_BINDING_TYPE booklet_binding_for_sending_storing {
            get {
                return this.booklet_binding_for_sending_storingField;
            }
            set {
                this.booklet_binding_for_sending_storingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool booklet_binding_for_sending_storingSpecified {
            get {
                return this.booklet_binding_for_sending_storingFieldSpecified;
            }
            set {
                this.booklet_binding_for_sending_storingFieldSpecified = value;
            }
        }
        
        public CUSTOM_IMAGE_QUALITY_FOR_SEND_STORE_ENTRY custom_image_quality_setting {
            get {
                return this.custom_image_quality_settingField;
            }
            set {
                this.custom_image_quality_settingField = value;
            }
        }
    }
}
