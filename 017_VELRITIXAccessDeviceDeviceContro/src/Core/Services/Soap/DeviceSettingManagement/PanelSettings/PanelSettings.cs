namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class FONT_SETTING_ENTRY {
        
        private FONT_SIZE_TYPE sizeField;
        
        private bool sizeFieldSpecified;
        
        private FONT_STYLE_TYPE[] styleField;
        
        private FONT_TYPE typeField;
        
        private bool typeFieldSpecified;
        
        private FONT_COLOR_TYPE colorField;
        
        private bool colorFieldSpecified;
        
        private int densityField;
        
        private bool densityFieldSpecified;
        
        private FONT_BACKGROUND_TYPE backgroundField;
        
        private bool backgroundFieldSpecified;
        
        private int position_adjustment_left_rightField;
        
        private bool position_adjustment_left_rightFieldSpecified;
        
        private int position_adjustment_top_bottomField;
        
        private bool position_adjustment_top_bottomFieldSpecified;
        
        private ON_OFF_TYPE duplex_position_alignmentField;
        
        private bool duplex_position_alignmentFieldSpecified;
        
        public FONT_SIZE_TYPE size {
            get {
                return this.sizeField;
            }
            set {
                this.sizeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool sizeSpecified {
            get {
                return this.sizeFieldSpecified;
            }
            set {
                this.sizeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("style")]
        public FONT_STYLE_TYPE[] style {
            get {
                return this.styleField;
            }
            set {
                this.styleField = value;
            }
        }
        
        public FONT_TYPE type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool typeSpecified {
            get {
                return this.typeFieldSpecified;
            }
            set {
                this.typeFieldSpecified = value;
            }
        }
        
        public FONT_COLOR_TYPE color {
            get {
                return this.colorField;
            }
            set {
                this.colorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool colorSpecified {
            get {
                return this.colorFieldSpecified;
            }
            set {
                this.colorFieldSpecified = value;
            }
        }
        
        public int density {
            get {
                return this.densityField;
            }
            set {
                this.densityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool densitySpecified {
            get {
                return this.densityFieldSpecified;
            }
            set {
                this.densityFieldSpecified = value;
            }
        }
        
        public FONT_BACKGROUND_TYPE background {
            get {
                return this.backgroundField;
            }
            set {
                this.backgroundField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool backgroundSpecified {
            get {
                return this.backgroundFieldSpecified;
            }
            set {
                this.backgroundFieldSpecified = value;
            }
        }
        
        public int position_adjustment_left_right {
            get {
                return this.position_adjustment_left_rightField;
            }
            set {
                this.position_adjustment_left_rightField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool position_adjustment_left_rightSpecified {
            get {
                return this.position_adjustment_left_rightFieldSpecified;
            }
            set {
                this.position_adjustment_left_rightFieldSpecified = value;
            }
        }
        
        public int position_adjustment_top_bottom {
            get {
                return this.position_adjustment_top_bottomField;
            }
            set {
                this.position_adjustment_top_bottomField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool position_adjustment_top_bottomSpecified {
            get {
                return this.position_adjustment_top_bottomFieldSpecified;
            }
            set {
                this.position_adjustment_top_bottomFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE duplex_position_alignment {
            get {
                return this.duplex_position_alignmentField;
            }
            set {
                this.duplex_position_alignmentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool duplex_position_alignmentSpecified {
            get {
                return this.duplex_position_alignmentFieldSpecified;
            }
            set {
                this.duplex_position_alignmentFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class BATES_STAMP_ENTRY {
        
        private STAMP_SETTING_ENTRY stamp_settingField;
        
        private STAMP_ADDITIONAL_INFORMATION_SETTING_ENTRY stamp_additional_information_settingField;
        
        public STAMP_SETTING_ENTRY stamp_setting {
            get {
                return this.stamp_settingField;
            }
            set {
                this.stamp_settingField = value;
            }
        }
        
        public STAMP_ADDITIONAL_INFORMATION_SETTING_ENTRY stamp_additional_information_setting {
            get {
                return this.stamp_additional_information_settingField;
            }
            set {
                this.stamp_additional_information_settingField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class STAMP_SETTING_ENTRY {
        
        private ON_OFF_TYPE modeField;
        
        private bool modeFieldSpecified;
        
        private string stamp_charactersField;
        
        private STAMP_POSITION_TYPE stamp_positionField;
        
        private bool stamp_positionFieldSpecified;
        
        private FONT_SETTING_ENTRY font_settingField;
        
        private STAMP_ADDITIONAL_MODE_TYPE stamp_additional_modeField;
        
        private bool stamp_additional_modeFieldSpecified;
        
        private STAMP_ORNAMENTAL_STRING_TYPE ornamental_stringField;
        
        private bool ornamental_stringFieldSpecified;
        
        private int rotation_angleField;
        
        private bool rotation_angleFieldSpecified;
        
        public ON_OFF_TYPE mode {
            get {
                return this.modeField;
            }
            set {
                this.modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool modeSpecified {
            get {
                return this.modeFieldSpecified;
            }
            set {
                this.modeFieldSpecified = value;
            }
        }
        
        public string stamp_characters {
            get {
                return this.stamp_charactersField;
            }
            set {
                this.stamp_charactersField = value;
            }
        }
        
        public STAMP_POSITION_TYPE stamp_position {
            get {
                return this.stamp_positionField;
            }
            set {
                this.stamp_positionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool stamp_positionSpecified {
            get {
                return this.stamp_positionFieldSpecified;
            }
            set {
                this.stamp_positionFieldSpecified = value;
            }
        }
        
        public FONT_SETTING_ENTRY font_setting {
            get {
                return this.font_settingField;
            }
            set {
                this.font_settingField = value;
            }
        }
        
        public STAMP_ADDITIONAL_MODE_TYPE stamp_additional_mode {
            get {
                return this.stamp_additional_modeField;
            }
            set {
                this.stamp_additional_modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool stamp_additional_modeSpecified {
            get {
                return this.stamp_additional_modeFieldSpecified;
            }
            set {
                this.stamp_additional_modeFieldSpecified = value;
            }
        }
        
        public STAMP_ORNAMENTAL_STRING_TYPE ornamental_string {
            get {
                return this.ornamental_stringField;
            }
            set {
                this.ornamental_stringField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ornamental_stringSpecified {
            get {
                return this.ornamental_stringFieldSpecified;
            }
            set {
                this.ornamental_stringFieldSpecified = value;
            }
        }
        
        public int rotation_angle {
            get {
                return this.rotation_angleField;
            }
            set {
                this.rotation_angleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool rotation_angleSpecified {
            get {
                return this.rotation_angleFieldSpecified;
            }
            set {
                this.rotation_angleFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class STAMP_ADDITIONAL_INFORMATION_SETTING_ENTRY {
        
        private ON_OFF_TYPE additional_information_modeField;
        
        private bool additional_information_modeFieldSpecified;
        
        private STAMP_ADDITIONAL_INFORMATION_TYPE[] additional_information_kindField;
        
        private string[] additional_information_charactersField;
        
        private STAMP_DATE_FORMAT_TYPE date_formatField;
        
        private bool date_formatFieldSpecified;
        
        private int start_page_numberField;
        
        private bool start_page_numberFieldSpecified;
        
        private STAMP_POSITION_TYPE stamp_positionField;
        
        private bool stamp_positionFieldSpecified;
        
        private FONT_SETTING_ENTRY font_settingField;
        
        private int start_page_number_of_digitsField;
        
        private bool start_page_number_of_digitsFieldSpecified;
        
        public ON_OFF_TYPE additional_information_mode {
            get {
                return this.additional_information_modeField;
            }
            set {
                this.additional_information_modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool additional_information_modeSpecified {
            get {
                return this.additional_information_modeFieldSpecified;
            }
            set {
                this.additional_information_modeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("additional_information_kind")]
        public STAMP_ADDITIONAL_INFORMATION_TYPE[] additional_information_kind {
            get {
                return this.additional_information_kindField;
            }
            set {
                this.additional_information_kindField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("additional_information_characters")]
        public string[] additional_information_characters {
            get {
                return this.additional_information_charactersField;
            }
            set {
                this.additional_information_charactersField = value;
            }
        }
        
        public STAMP_DATE_FORMAT_TYPE date_format {
            get {
                return this.date_formatField;
            }
            set {
                this.date_formatField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool date_formatSpecified {
            get {
                return this.date_formatFieldSpecified;
            }
            set {
                this.date_formatFieldSpecified = value;
            }
        }
        
        public int start_page_number {
            get {
                return this.start_page_numberField;
            }
            set {
                this.start_page_numberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool start_page_numberSpecified {
            get {
                return this.start_page_numberFieldSpecified;
            }
            set {
                this.start_page_numberFieldSpecified = value;
            }
        }
        
        public STAMP_POSITION_TYPE stamp_position {
            get {
                return this.stamp_positionField;
            }
            set {
                this.stamp_positionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool stamp_positionSpecified {
            get {
                return this.stamp_positionFieldSpecified;
            }
            set {
                this.stamp_positionFieldSpecified = value;
            }
        }
        
        public FONT_SETTING_ENTRY font_setting {
            get {
                return this.font_settingField;
            }
            set {
                this.font_settingField = value;
            }
        }
        
        public int start_page_number_of_digits {
            get {
                return this.start_page_number_of_digitsField;
            }
            set {
                this.start_page_number_of_digitsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool start_page_number_of_digitsSpecified {
            get {
                return this.start_page_number_of_digitsFieldSpecified;
            }
            set {
                this.start_page_number_of_digitsFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class IMAGE_EDIT_SETTING_ENTRY {
        
        private ON_OFF_TYPE centeringField;
        
        private bool centeringFieldSpecified;
        
        public ON_OFF_TYPE centering {
            get {
                return this.centeringField;
            }
            set {
                this.centeringField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool centeringSpecified {
            get {
                return this.centeringFieldSpecified;
            }
            set {
                this.centeringFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class FILE_SETTING_ENTRY {
        
        private FILE_FORMAT_TYPE file_formatField;
        
        private bool file_formatFieldSpecified;
        
        private ADJUST_LEVEL_TYPE jpeg_image_compression_qualityField;
        
        private bool jpeg_image_compression_qualityFieldSpecified;
        
        private PDF_TYPE pdf_typeField;
        
        private bool pdf_typeFieldSpecified;
        
        private HIGH_COMPRESS_PDF_QUALITY_TYPE high_compression_pdf_qualityField;
        
        private bool high_compression_pdf_qualityFieldSpecified;
        
        private ENCRYPTION_PDF_ENTRY encryption_pdfField;
        
        public FILE_FORMAT_TYPE file_format {
            get {
                return this.file_formatField;
            }
            set {
                this.file_formatField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool file_formatSpecified {
            get {
                return this.file_formatFieldSpecified;
            }
            set {
                this.file_formatFieldSpecified = value;
            }
        }
        
        public ADJUST_LEVEL_TYPE jpeg_image_compression_quality {
            get {
                return this.jpeg_image_compression_qualityField;
            }
            set {
                this.jpeg_image_compression_qualityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool jpeg_image_compression_qualitySpecified {
            get {
                return this.jpeg_image_compression_qualityFieldSpecified;
            }
            set {
                this.jpeg_image_compression_qualityFieldSpecified = value;
            }
        }
        
        public PDF_TYPE pdf_type {
            get {
                return this.pdf_typeField;
            }
            set {
                this.pdf_typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool pdf_typeSpecified {
            get {
                return this.pdf_typeFieldSpecified;
            }
            set {
                this.pdf_typeFieldSpecified = value;
            }
        }
        
        public HIGH_COMPRESS_PDF_QUALITY_TYPE high_compression_pdf_quality {
            get {
                return this.high_compression_pdf_qualityField;
            }
            set {
                this.high_compression_pdf_qualityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool high_compression_pdf_qualitySpecified {
            get {
                return this.high_compression_pdf_qualityFieldSpecified;
            }
            set {
                this.high_compression_pdf_qualityFieldSpecified = value;
            }
        }
        
        public ENCRYPTION_PDF_ENTRY encryption_pdf {
            get {
                return this.encryption_pdfField;
            }
            set {
                this.encryption_pdfField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class ENCRYPTION_PDF_ENTRY {
        
        private ON_OFF_TYPE open_password_modeField;
        
        private bool open_password_modeFieldSpecified;
        
        private ON_OFF_TYPE print_password_modeField;
        
        private bool print_password_modeFieldSpecified;
        
        private ENCRYPTION_PDF_LEVEL_TYPE encryption_levelField;
        
        private bool encryption_levelFieldSpecified;
        
        private string document_passwordField;
        
        private string access_passwordField;
        
        private ENCRYPT_PDF_PRINTING_ALLOWED_TYPE print_permitField;
        
        private bool print_permitFieldSpecified;
        
        private ENCRYPT_PDF_CHANGES_ALLOWED_TYPE edit_permitField;
        
        private bool edit_permitFieldSpecified;
        
        private ON_OFF_TYPE copy_accessibilityField;
        
        private bool copy_accessibilityFieldSpecified;
        
        public ON_OFF_TYPE open_password_mode {
            get {
                return this.open_password_modeField;
            }
            set {
                this.open_password_modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool open_password_modeSpecified {
            get {
                return this.open_password_modeFieldSpecified;
            }
            set {
                this.open_password_modeFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE print_password_mode {
            get {
                return this.print_password_modeField;
            }
            set {
                this.print_password_modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool print_password_modeSpecified {
            get {
                return this.print_password_modeFieldSpecified;
            }
            set {
                this.print_password_modeFieldSpecified = value;
            }
        }
        
        public ENCRYPTION_PDF_LEVEL_TYPE encryption_level {
            get {
                return this.encryption_levelField;
            }
            set {
                this.encryption_levelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool encryption_levelSpecified {
            get {
                return this.encryption_levelFieldSpecified;
            }
            set {
                this.encryption_levelFieldSpecified = value;
            }
        }
        
        public string document_password {
            get {
                return this.document_passwordField;
            }
            set {
                this.document_passwordField = value;
            }
        }
        
        public string access_password {
            get {
                return this.access_passwordField;
            }
            set {
                this.access_passwordField = value;
            }
        }
        
        public ENCRYPT_PDF_PRINTING_ALLOWED_TYPE print_permit {
            get {
                return this.print_permitField;
            }
            set {
                this.print_permitField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool print_permitSpecified {
            get {
                return this.print_permitFieldSpecified;
            }
            set {
                this.print_permitFieldSpecified = value;
            }
        }
        
        public ENCRYPT_PDF_CHANGES_ALLOWED_TYPE edit_permit {
            get {
                return this.edit_permitField;
            }
            set {
                this.edit_permitField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool edit_permitSpecified {
            get {
                return this.edit_permitFieldSpecified;
            }
            set {
                this.edit_permitFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE copy_accessibility {
            get {
                return this.copy_accessibilityField;
            }
            set {
                this.copy_accessibilityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool copy_accessibilitySpecified {
            get {
                return this.copy_accessibilityFieldSpecified;
            }
            set {
                this.copy_accessibilityFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class COPY_SETTING_ENTRY {
        
        private COLOR_MODE_TYPE color_modeField;
        
        private bool color_modeFieldSpecified;
        
        private SINGLE_COLOR_MODE_TYPE single_color_copy_settingField;
        
        private bool single_color_copy_settingFieldSpecified;
        
        private SINGLE_COLOR_MODE_TYPE[] two_color_copy_settingField;
        
        private ON_OFF_TYPE negative_imageField;
        
        private bool negative_imageFieldSpecified;
        
        private ON_OFF_TYPE mirror_imageField;
        
        private bool mirror_imageFieldSpecified;
        
        private ON_OFF_TYPE auto_image_rotationField;
        
        private bool auto_image_rotationFieldSpecified;
        
        private MEMO_PAGE_SETTING_ENTRY memo_page_settingField;
        
        private IMAGE_REPEAT_SETTING_ENTRY image_repeat_settingField;
        
        private POSTER_SETTING_ENTRY poster_settingField;
        
        private OHP_SETTING_ENTRY ohp_settingField;
        
        private REPEAT_COPY_SETTING_ENTRY repeat_copy_settingField;
        
        private HUE_ADJUSTMENT_SETTING_ENTRY hue_adjustment_settingField;
        
        private COLOR_BALANCE_SETTING_ENTRY color_balance_settingField;
        
        private ONE_TOUGH_QUALITY_SETTING_ENTRY one_touch_quality_settingField;
        
        private DOCUMENT_PROCESSOR_COPY_MODE_TYPE document_processor_copy_modeField;
        
        private bool document_processor_copy_modeFieldSpecified;
        
        private TABLE_COPY_MODE_TYPE table_copy_modeField;
        
        private bool table_copy_modeFieldSpecified;
        
        private ON_OFF_TYPE id_card_copy_settingField;
        
        private bool id_card_copy_settingFieldSpecified;
        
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
        
        public SINGLE_COLOR_MODE_TYPE single_color_copy_setting {
            get {
                return this.single_color_copy_settingField;
            }
            set {
                this.single_color_copy_settingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool single_color_copy_settingSpecified {
            get {
                return this.single_color_copy_settingFieldSpecified;
            }
            set {
                this.single_color_copy_settingFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("two_color_copy_setting")]
        public SINGLE_COLOR_MODE_TYPE[] two_color_copy_setting {
            get {
                return this.two_color_copy_settingField;
            }
            set {
                this.two_color_copy_settingField = value;
            }
        }
        
        public ON_OFF_TYPE negative_image {
            get {
                return this.negative_imageField;
            }
            set {
                this.negative_imageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool negative_imageSpecified {
            get {
                return this.negative_imageFieldSpecified;
            }
            set {
                this.negative_imageFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE mirror_image {
            get {
                return this.mirror_imageField;
            }
            set {
                this.mirror_imageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool mirror_imageSpecified {
            get {
                return this.mirror_imageFieldSpecified;
            }
            set {
                this.mirror_imageFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE auto_image_rotation {
            get {
                return this.auto_image_rotationField;
            }
            set {
                this.auto_image_rotationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool auto_image_rotationSpecified {
            get {
                return this.auto_image_rotationFieldSpecified;
            }
            set {
                this.auto_image_rotationFieldSpecified = value;
            }
        }
        
        public MEMO_PAGE_SETTING_ENTRY memo_page_setting {
            get {
                return this.memo_page_settingField;
            }
            set {
                this.memo_page_settingField = value;
            }
        }
        
        public IMAGE_REPEAT_SETTING_ENTRY image_repeat_setting {
            get {
                return this.image_repeat_settingField;
            }
            set {
                this.image_repeat_settingField = value;
            }
        }
        
        public POSTER_SETTING_ENTRY poster_setting {
            get {
                return this.poster_settingField;
            }
            set {
                this.poster_settingField = value;
            }
        }
        
        public OHP_SETTING_ENTRY ohp_setting {
            get {
                return this.ohp_settingField;
            }
            set {
                this.ohp_settingField = value;
            }
        }
        
        public REPEAT_COPY_SETTING_ENTRY repeat_copy_setting {
            get {
                return this.repeat_copy_settingField;
            }
            set {
                this.repeat_copy_settingField = value;
            }
        }
        
        public HUE_ADJUSTMENT_SETTING_ENTRY hue_adjustment_setting {
            get {
                return this.hue_adjustment_settingField;
            }
            set {
                this.hue_adjustment_settingField = value;
            }
        }
        
        public COLOR_BALANCE_SETTING_ENTRY color_balance_setting {
            get {
                return this.color_balance_settingField;
            }
            set {
                this.color_balance_settingField = value;
            }
        }
        
        public ONE_TOUGH_QUALITY_SETTING_ENTRY one_touch_quality_setting {
            get {
                return this.one_touch_quality_settingField;
            }
            set {
                this.one_touch_quality_settingField = value;
            }
        }
        
        public DOCUMENT_PROCESSOR_COPY_MODE_TYPE document_processor_copy_mode {
            get {
                return this.document_processor_copy_modeField;
            }
            set {
                this.document_processor_copy_modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool document_processor_copy_modeSpecified {
            get {
                return this.document_processor_copy_modeFieldSpecified;
            }
            set {
                this.document_processor_copy_modeFieldSpecified = value;
            }
        }
        
        public TABLE_COPY_MODE_TYPE table_copy_mode {
            get {
                return this.table_copy_modeField;
            }
            set {
                this.table_copy_modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool table_copy_modeSpecified {
            get {
                return this.table_copy_modeFieldSpecified;
            }
            set {
                this.table_copy_modeFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE id_card_copy_setting {
            get {
                return this.id_card_copy_settingField;
            }
            set {
                this.id_card_copy_settingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool id_card_copy_settingSpecified {
            get {
                return this.id_card_copy_settingFieldSpecified;
            }
            set {
                this.id_card_copy_settingFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class MEMO_PAGE_SETTING_ENTRY {
        
        private COMBINE_MODE_TYPE modeField;
        
        private bool modeFieldSpecified;
        
        private MEMO_PAGE_LAYOUT_POSITION_2IN1_TYPE layout_position_2in1Field;
        
        private bool layout_position_2in1FieldSpecified;
        
        private MEMO_PAGE_LAYOUT_POSITION_4IN1_TYPE layout_position_4in1Field;
        
        private bool layout_position_4in1FieldSpecified;
        
        private COMBINE_BORDER_LINE_TYPE border_lineField;
        
        private bool border_lineFieldSpecified;
        
        public COMBINE_MODE_TYPE mode {
            get {
                return this.modeField;
            }
            set {
                this.modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool modeSpecified {
            get {
                return this.modeFieldSpecified;
            }
            set {
                this.modeFieldSpecified = value;
            }
        }
        
        public MEMO_PAGE_LAYOUT_POSITION_2IN1_TYPE layout_position_2in1 {
            get {
                return this.layout_position_2in1Field;
            }
            set {
                this.layout_position_2in1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool layout_position_2in1Specified {
            get {
                return this.layout_position_2in1FieldSpecified;
            }
            set {
                this.layout_position_2in1FieldSpecified = value;
            }
        }
        
        public MEMO_PAGE_LAYOUT_POSITION_4IN1_TYPE layout_position_4in1 {
            get {
                return this.layout_position_4in1Field;
            }
            set {
                this.layout_position_4in1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool layout_position_4in1Specified {
            get {
                return this.layout_position_4in1FieldSpecified;
            }
            set {
                this.layout_position_4in1FieldSpecified = value;
            }
        }
        
        public COMBINE_BORDER_LINE_TYPE border_line {
            get {
                return this.border_lineField;
            }
            set {
                this.border_lineField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool border_lineSpecified {
            get {
                return this.border_lineFieldSpecified;
            }
            set {
                this.border_lineFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class IMAGE_REPEAT_SETTING_ENTRY {
        
        private IMAGE_REPEAT_MODE_TYPE modeField;
        
        private bool modeFieldSpecified;
        
        private int zoomField;
        
        private bool zoomFieldSpecified;
        
        private ON_OFF_TYPE original_rangeField;
        
        private bool original_rangeFieldSpecified;
        
        private int original_range_y1Field;
        
        private bool original_range_y1FieldSpecified;
        
        private int original_range_x1Field;
        
        private bool original_range_x1FieldSpecified;
        
        private int original_range_x2Field;
        
        private bool original_range_x2FieldSpecified;
        
        private int original_range_y2Field;
        
        private bool original_range_y2FieldSpecified;
        
        public IMAGE_REPEAT_MODE_TYPE mode {
            get {
                return this.modeField;
            }
            set {
                this.modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool modeSpecified {
            get {
                return this.modeFieldSpecified;
            }
            set {
                this.modeFieldSpecified = value;
            }
        }
        
        public int zoom {
            get {
                return this.zoomField;
            }
            set {
                this.zoomField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool zoomSpecified {
            get {
                return this.zoomFieldSpecified;
            }
            set {
                this.zoomFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE original_range {
            get {
                return this.original_rangeField;
            }
            set {
                this.original_rangeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool original_rangeSpecified {
            get {
                return this.original_rangeFieldSpecified;
            }
            set {
                this.original_rangeFieldSpecified = value;
            }
        }
        
        public int original_range_y1 {
            get {
                return this.original_range_y1Field;
            }
            set {
                this.original_range_y1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool original_range_y1Specified {
            get {
                return this.original_range_y1FieldSpecified;
            }
            set {
                this.original_range_y1FieldSpecified = value;
            }
        }
        
        public int original_range_x1 {
            get {
                return this.original_range_x1Field;
            }
            set {
                this.original_range_x1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool original_range_x1Specified {
            get {
                return this.original_range_x1FieldSpecified;
            }
            set {
                this.original_range_x1FieldSpecified = value;
            }
        }
        
        public int original_range_x2 {
            get {
                return this.original_range_x2Field;
            }
            set {
                this.original_range_x2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool original_range_x2Specified {
            get {
                return this.original_range_x2FieldSpecified;
            }
            set {
                this.original_range_x2FieldSpecified = value;
            }
        }
        
        public int original_range_y2 {
            get {
                return this.original_range_y2Field;
            }
            set {
                this.original_range_y2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool original_range_y2Specified {
            get {
                return this.original_range_y2FieldSpecified;
            }
            set {
                this.original_range_y2FieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class POSTER_SETTING_ENTRY {
        
        private POSTER_MODE_TYPE modeField;
        
        private bool modeFieldSpecified;
        
        private POSTER_FINISHING_SIZE_TYPE finishing_sizeField;
        
        private bool finishing_sizeFieldSpecified;
        
        private int zoomField;
        
        private bool zoomFieldSpecified;
        
        private int copiesField;
        
        private bool copiesFieldSpecified;
        
        public POSTER_MODE_TYPE mode {
            get {
                return this.modeField;
            }
            set {
                this.modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool modeSpecified {
            get {
                return this.modeFieldSpecified;
            }
            set {
                this.modeFieldSpecified = value;
            }
        }
        
        public POSTER_FINISHING_SIZE_TYPE finishing_size {
            get {
                return this.finishing_sizeField;
            }
            set {
                this.finishing_sizeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool finishing_sizeSpecified {
            get {
                return this.finishing_sizeFieldSpecified;
            }
            set {
                this.finishing_sizeFieldSpecified = value;
            }
        }
        
        public int zoom {
            get {
                return this.zoomField;
            }
            set {
                this.zoomField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool zoomSpecified {
            get {
                return this.zoomFieldSpecified;
            }
            set {
                this.zoomFieldSpecified = value;
            }
        }
        
        public int copies {
            get {
                return this.copiesField;
            }
            set {
                this.copiesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool copiesSpecified {
            get {
                return this.copiesFieldSpecified;
            }
            set {
                this.copiesFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class OHP_SETTING_ENTRY {
        
        private OHP_SLIP_SHEET_TYPE typeField;
        
        private bool typeFieldSpecified;
        
        private FEEDER_TYPE feederField;
        
        private bool feederFieldSpecified;
        
        public OHP_SLIP_SHEET_TYPE type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool typeSpecified {
            get {
                return this.typeFieldSpecified;
            }
            set {
                this.typeFieldSpecified = value;
            }
        }
        
        public FEEDER_TYPE feeder {
            get {
                return this.feederField;
            }
            set {
                this.feederField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool feederSpecified {
            get {
                return this.feederFieldSpecified;
            }
            set {
                this.feederFieldSpecified = value;
            }
        }
    }
}
