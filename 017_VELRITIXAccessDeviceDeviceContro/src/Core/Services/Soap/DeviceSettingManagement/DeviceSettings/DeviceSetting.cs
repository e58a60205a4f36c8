namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public partial class FINISHER_SETTING_ENTRY {
        
        private ON_OFF_TYPE manual_staple_settingField;
        
        private bool manual_staple_settingFieldSpecified;
        
        private int manual_staple_auto_clear_timerField;
        
        private bool manual_staple_auto_clear_timerFieldSpecified;
        
        private STAPLE_JOB_FINISHER_JAM_RECOVERY_TYPE staple_job_jam_recovery_settingField;
        
        private bool staple_job_jam_recovery_settingFieldSpecified;
        
        public ON_OFF_TYPE manual_staple_setting {
            get {
                return this.manual_staple_settingField;
            }
            set {
                this.manual_staple_settingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool manual_staple_settingSpecified {
            get {
                return this.manual_staple_settingFieldSpecified;
            }
            set {
                this.manual_staple_settingFieldSpecified = value;
            }
        }
        
        public int manual_staple_auto_clear_timer {
            get {
                return this.manual_staple_auto_clear_timerField;
            }
            set {
                this.manual_staple_auto_clear_timerField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool manual_staple_auto_clear_timerSpecified {
            get {
                return this.manual_staple_auto_clear_timerFieldSpecified;
            }
            set {
                this.manual_staple_auto_clear_timerFieldSpecified = value;
            }
        }
        
        public STAPLE_JOB_FINISHER_JAM_RECOVERY_TYPE staple_job_jam_recovery_setting {
            get {
                return this.staple_job_jam_recovery_settingField;
            }
            set {
                this.staple_job_jam_recovery_settingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool staple_job_jam_recovery_settingSpecified {
            get {
                return this.staple_job_jam_recovery_settingFieldSpecified;
            }
            set {
                this.staple_job_jam_recovery_settingFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public partial class STAMP_ADDITIONAL_INFORMATION_SETTING_ENTRY {
        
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
        
        private STAMP_ADDITIONAL_MODE_TYPE stamp_additional_modeField;
        
        private bool stamp_additional_modeFieldSpecified;
        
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public partial class FONT_SETTING_ENTRY {
        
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public partial class STAMP_SETTING_ENTRY {
        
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public partial class BATES_STAMP_ENTRY {
        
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public partial class STAMP_BASIC_FONT_SETTING_ENTRY {
        
        private FONT_TYPE typeField;
        
        private bool typeFieldSpecified;
        
        private int size1Field;
        
        private bool size1FieldSpecified;
        
        private int size2Field;
        
        private bool size2FieldSpecified;
        
        private int size3Field;
        
        private bool size3FieldSpecified;
        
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
        
        public int size1 {
            get {
                return this.size1Field;
            }
            set {
                this.size1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool size1Specified {
            get {
                return this.size1FieldSpecified;
            }
            set {
                this.size1FieldSpecified = value;
            }
        }
        
        public int size2 {
            get {
                return this.size2Field;
            }
            set {
                this.size2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool size2Specified {
            get {
                return this.size2FieldSpecified;
            }
            set {
                this.size2FieldSpecified = value;
            }
        }
        
        public int size3 {
            get {
                return this.size3Field;
            }
            set {
                this.size3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool size3Specified {
            get {
                return this.size3FieldSpecified;
            }
            set {
                this.size3FieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public partial class STAMP_BASIC_SETTING_ENTRY {
        
        private string[] stamp_charactersField;
        
        private STAMP_BASIC_FONT_SETTING_ENTRY page_font_settingField;
        
        private STAMP_BASIC_FONT_SETTING_ENTRY additional_information_font_settingField;
        
        private STAMP_BASIC_FONT_SETTING_ENTRY stamp_font_settingField;
        
        [System.Xml.Serialization.XmlElementAttribute("stamp_characters")]
        public string[] stamp_characters {
            get {
                return this.stamp_charactersField;
            }
            set {
                this.stamp_charactersField = value;
            }
        }
        
        public STAMP_BASIC_FONT_SETTING_ENTRY page_font_setting {
            get {
                return this.page_font_settingField;
            }
            set {
                this.page_font_settingField = value;
            }
        }
        
        public STAMP_BASIC_FONT_SETTING_ENTRY additional_information_font_setting {
            get {
                return this.additional_information_font_settingField;
            }
            set {
                this.additional_information_font_settingField = value;
            }
        }
        
        public STAMP_BASIC_FONT_SETTING_ENTRY stamp_font_setting {
            get {
                return this.stamp_font_settingField;
            }
            set {
                this.stamp_font_settingField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public partial class BATES_STAMP_SETTING_ENTRY {
        
        private STAMP_BASIC_SETTING_ENTRY basic_settingField;
        
        private BATES_STAMP_ENTRY print_job_stamp_settingField;
        
        private BATES_STAMP_ENTRY send_job_stamp_settingField;
        
        private BATES_STAMP_ENTRY store_job_stamp_settingField;
        
        public STAMP_BASIC_SETTING_ENTRY basic_setting {
            get {
                return this.basic_settingField;
            }
            set {
                this.basic_settingField = value;
            }
        }
        
        public BATES_STAMP_ENTRY print_job_stamp_setting {
            get {
                return this.print_job_stamp_settingField;
            }
            set {
                this.print_job_stamp_settingField = value;
            }
        }
        
        public BATES_STAMP_ENTRY send_job_stamp_setting {
            get {
                return this.send_job_stamp_settingField;
            }
            set {
                this.send_job_stamp_settingField = value;
            }
        }
        
        public BATES_STAMP_ENTRY store_job_stamp_setting {
            get {
                return this.store_job_stamp_settingField;
            }
            set {
                this.store_job_stamp_settingField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public partial class ENCRYPTION_PDF_ENTRY {
        
        private ON_OFF_TYPE open_password_modeField;
        
        private bool open_password_modeFieldSpecified;
        
        private ON_OFF_TYPE print_password_modeField;
        
        private bool print_password_modeFieldSpecified;
        
        private ENCRYPTION_PDF_LEVEL_TYPE encryption_levelField;
        
        private bool encryption_levelFieldSpecified;
        
        private string document_passwordField;
        
        private string access_passwordField;
        
        private ENCRYPT_PDF_PRINTING_ALLOWED_TYPE print_permit_40bitField;
        
        private bool print_permit_40bitFieldSpecified;
        
        private ENCRYPT_PDF_PRINTING_ALLOWED_TYPE print_permit_128bitField;
        
        private bool print_permit_128bitFieldSpecified;
        
        private ENCRYPT_PDF_CHANGES_ALLOWED_TYPE edit_permit_40bitField;
        
        private bool edit_permit_40bitFieldSpecified;
        
        private ENCRYPT_PDF_CHANGES_ALLOWED_TYPE edit_permit_128bitField;
        
        private bool edit_permit_128bitFieldSpecified;
        
        private ON_OFF_TYPE copy_accessibility_40bitField;
        
        private bool copy_accessibility_40bitFieldSpecified;
        
        private ON_OFF_TYPE copy_accessibility_128bitField;
        
        private bool copy_accessibility_128bitFieldSpecified;
        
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
        
        public ENCRYPT_PDF_PRINTING_ALLOWED_TYPE print_permit_40bit {
            get {
                return this.print_permit_40bitField;
            }
            set {
                this.print_permit_40bitField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool print_permit_40bitSpecified {
            get {
                return this.print_permit_40bitFieldSpecified;
            }
            set {
                this.print_permit_40bitFieldSpecified = value;
            }
        }
        
        public ENCRYPT_PDF_PRINTING_ALLOWED_TYPE print_permit_128bit {
            get {
                return this.print_permit_128bitField;
            }
            set {
                this.print_permit_128bitField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool print_permit_128bitSpecified {
            get {
                return this.print_permit_128bitFieldSpecified;
            }
            set {
                this.print_permit_128bitFieldSpecified = value;
            }
        }
        
        public ENCRYPT_PDF_CHANGES_ALLOWED_TYPE edit_permit_40bit {
            get {
                return this.edit_permit_40bitField;
            }
            set {
                this.edit_permit_40bitField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool edit_permit_40bitSpecified {
            get {
                return this.edit_permit_40bitFieldSpecified;
            }
            set {
                this.edit_permit_40bitFieldSpecified = value;
            }
        }
        
        public ENCRYPT_PDF_CHANGES_ALLOWED_TYPE edit_permit_128bit {
            get {
                return this.edit_permit_128bitField;
            }
            set {
                this.edit_permit_128bitField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool edit_permit_128bitSpecified {
            get {
                return this.edit_permit_128bitFieldSpecified;
            }
            set {
                this.edit_permit_128bitFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE copy_accessibility_40bit {
            get {
                return this.copy_accessibility_40bitField;
            }
            set {
                this.copy_accessibility_40bitField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool copy_accessibility_40bitSpecified {
            get {
                return this.copy_accessibility_40bitFieldSpecified;
            }
            set {
                this.copy_accessibility_40bitFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE copy_accessibility_128bit {
            get {
                return this.copy_accessibility_128bitField;
            }
            set {
                this.copy_accessibility_128bitField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool copy_accessibility_128bitSpecified {
            get {
                return this.copy_accessibility_128bitFieldSpecified;
            }
            set {
                this.copy_accessibility_128bitFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public partial class STORE_SENDING_ORIGINAL_IMAGE_STORE_IMAGE_ENTRY {
        
        private IMAGE_RESOLUTION_TYPE resolutionField;
        
        private bool resolutionFieldSpecified;
        
        private COLOR_MODE_TYPE colorField;
        
        private bool colorFieldSpecified;
        
        private FILE_FORMAT_TYPE file_formatField;
        
        private bool file_formatFieldSpecified;
        
        private PDF_TYPE pdf_typeField;
        
        private bool pdf_typeFieldSpecified;
        
        private ADJUST_LEVEL_TYPE jpeg_image_compression_qualityField;
        
        private bool jpeg_image_compression_qualityFieldSpecified;
        
        private HIGH_COMPRESS_PDF_QUALITY_TYPE high_compression_pdf_qualityField;
        
        private bool high_compression_pdf_qualityFieldSpecified;
        
        private ENCRYPTION_PDF_ENTRY encryption_pdfField;
        
        private FILE_SEPARATION_TYPE file_separationField;
        
        private bool file_separationFieldSpecified;
        
        private int file_separation_per_pageField;
        
        private bool file_separation_per_pageFieldSpecified;
        
        public IMAGE_RESOLUTION_TYPE resolution {
            get {
                return this.resolutionField;
            }
            set {
                this.resolutionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool resolutionSpecified {
            get {
                return this.resolutionFieldSpecified;
            }
            set {
                this.resolutionFieldSpecified = value;
            }
        }
        
        public COLOR_MODE_TYPE color {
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
        
        public FILE_SEPARATION_TYPE file_separation {
            get {
                return this.file_separationField;
            }
            set {
                this.file_separationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool file_separationSpecified {
            get {
                return this.file_separationFieldSpecified;
            }
            set {
                this.file_separationFieldSpecified = value;
            }
        }
        
        public int file_separation_per_page {
            get {
                return this.file_separation_per_pageField;
            }
            set {
                this.file_separation_per_pageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool file_separation_per_pageSpecified {
            get {
                return this.file_separation_per_pageFieldSpecified;
            }
            set {
                this.file_separation_per_pageFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public partial class FTP_INFORMATION_ENTRY {
        
        private string server_nameField;
        
        private string file_pathField;
        
        private int port_numberField;
        
        private bool port_numberFieldSpecified;
        
        private string login_nameField;
        
        private string login_passwordField;
        
        private ON_OFF_TYPE secureField;
        
        private bool secureFieldSpecified;
        
        public string server_name {
            get {
                return this.server_nameField;
            }
            set {
                this.server_nameField = value;
            }
        }
        
        public string file_path {
            get {
                return this.file_pathField;
            }
            set {
                this.file_pathField = value;
            }
        }

        public int port_number {
            get {
                return this.port_numberField;
            }
            set {
                this.port_numberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool port_numberSpecified {
            get {
                return this.port_numberFieldSpecified;
            }
            set {
                this.port_numberFieldSpecified = value;
            }
        }

        public string login_name {
            get {
                return this.login_nameField;
            }
            set {
                this.login_nameField = value;
            }
        }

        public string login_password {
            get {
                return this.login_passwordField;
            }
            set {
                this.login_passwordField = value;
            }
        }

        public ON_OFF_TYPE secure {
            get {
                return this.secureField;
            }
            set {
                this.secureField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool secureSpecified {
            get {
                return this.secureFieldSpecified;
            }
            set {
                this.secureFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public partial class SMB_INFORMATION_ENTRY {
        
        private string server_nameField;
        
        private string file_pathField;
        
        private int port_numberField;
        
        private bool port_numberFieldSpecified;
        
        private string login_nameField;
        
        private string login_passwordField;
        
        public string server_name {
            get {
                return this.server_nameField;
            }
            set {
                this.server_nameField = value;
            }
        }
        
        public string file_path {
            get {
                return this.file_pathField;
            }
            set {
                this.file_pathField = value;
            }
        }

        public int port_number {
            get {
                return this.port_numberField;
            }
            set {
                this.port_numberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool port_numberSpecified {
            get {
                return this.port_numberFieldSpecified;
            }
            set {
                this.port_numberFieldSpecified = value;
            }
        }

        public string login_name {
            get {
                return this.login_nameField;
            }
            set {
                this.login_nameField = value;
            }
        }

        public string login_password {
            get {
                return this.login_passwordField;
            }
            set {
                this.login_passwordField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public partial class EMAIL_INFORMATION_ENTRY {
        
        private string subjectField;
        
        private string addressField;
        
        public string subject {
            get {
                return this.subjectField;
            }
            set {
                this.subjectField = value;
            }
        }

        public string address {
            get {
                return this.addressField;
            }
            set {
                this.addressField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public partial class STORE_SENDING_ORIGINAL_IMAGE_DESTINATION_ENTRY {
        
        private EMAIL_INFORMATION_ENTRY email_informationField;
        
        private SMB_INFORMATION_ENTRY smb_informationField;
        
        private FTP_INFORMATION_ENTRY ftp_informationField;
        
        public EMAIL_INFORMATION_ENTRY email_information {
            get {
                return this.email_informationField;
            }
            set {
                this.email_informationField = value;
            }
        }
        
        public SMB_INFORMATION_ENTRY smb_information {
            get {
                return this.smb_informationField;
            }
            set {
                this.smb_informationField = value;
            }
        }
        
        public FTP_INFORMATION_ENTRY ftp_information {
            get {
                return this.ftp_informationField;
            }
            set {
                this.ftp_informationField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public partial class STORE_SENDING_ORIGINAL_IMAGE_SETTING_ENTRY {
        
        private ON_OFF_TYPE modeField;
        
        private bool modeFieldSpecified;
        
        private SEND_DESTINATION_TYPE[] target_destinationField;
        
        private STORE_SENDING_ORIGINAL_IMAGE_STORE_METHOD_TYPE store_methodField;
        
        private bool store_methodFieldSpecified;
        
        private STORE_SENDING_ORIGINAL_IMAGE_DESTINATION_ENTRY destination_settingField;
        
        private STORE_SENDING_ORIGINAL_IMAGE_STORE_IMAGE_ENTRY store_image_settingField;
        
        private ON_OFF_TYPE s_mime_encryption_modeField;
        
        private bool s_mime_encryption_modeFieldSpecified;
        
        private ON_OFF_TYPE s_mime_signature_modeField;
        
        private bool s_mime_signature_modeFieldSpecified;
        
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
        
        [System.Xml.Serialization.XmlElementAttribute("target_destination")]
        public SEND_DESTINATION_TYPE[] target_destination {
            get {
                return this.target_destinationField;
            }
            set {
                this.target_destinationField = value;
            }
        }
        
        public STORE_SENDING_ORIGINAL_IMAGE_STORE_METHOD_TYPE store_method {
            get {
                return this.store_methodField;
            }
            set {
                this.store_methodField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool store_methodSpecified {
            get {
                return this.store_methodFieldSpecified;
            }
            set {
                this.store_methodFieldSpecified = value;
            }
        }
        
        public STORE_SENDING_ORIGINAL_IMAGE_DESTINATION_ENTRY destination_setting {
            get {
                return this.destination_settingField;
            }
            set {
                this.destination_settingField = value;
            }
        }
        
        public STORE_SENDING_ORIGINAL_IMAGE_STORE_IMAGE_ENTRY store_image_setting {
            get {
                return this.store_image_settingField;
            }
            set {
                this.store_image_settingField = value;
            }
        }
        
        public ON_OFF_TYPE s_mime_encryption_mode {
            get {
                return this.s_mime_encryption_modeField;
            }
            set {
                this.s_mime_encryption_modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool s_mime_encryption_modeSpecified {
            get {
                return this.s_mime_encryption_modeFieldSpecified;
            }
            set {
                this.s_mime_encryption_modeFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE s_mime_signature_mode {
            get {
                return this.s_mime_signature_modeField;
            }
            set {
                this.s_mime_signature_modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool s_mime_signature_modeSpecified {
            get {
                return this.s_mime_signature_modeFieldSpecified;
            }
            set {
                this.s_mime_signature_modeFieldSpecified = value;
            }
        }
    }
}
