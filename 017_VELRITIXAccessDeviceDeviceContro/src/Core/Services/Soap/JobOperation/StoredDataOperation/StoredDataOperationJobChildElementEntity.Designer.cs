namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.StoredDataOperation {
    using System.Xml.Serialization;

    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [XmlType(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class STAMP_ADDITIONAL_INFORMATION_KIND_CAPABILITY_ENTRY {
        
        private STAMP_ADDITIONAL_INFORMATION_TYPE_CAPABILITY_ENTRY additional_information1Field;
        
        private STAMP_ADDITIONAL_INFORMATION_TYPE_CAPABILITY_ENTRY additional_information2Field;
        
        private STAMP_ADDITIONAL_INFORMATION_TYPE_CAPABILITY_ENTRY additional_information3Field;
        
        private STAMP_ADDITIONAL_INFORMATION_TYPE_CAPABILITY_ENTRY additional_information4Field;
        
        private STAMP_ADDITIONAL_INFORMATION_TYPE_CAPABILITY_ENTRY additional_information5Field;
        
        private STAMP_ADDITIONAL_INFORMATION_TYPE_CAPABILITY_ENTRY additional_information6Field;
        
        /// <remarks/>
        public STAMP_ADDITIONAL_INFORMATION_TYPE_CAPABILITY_ENTRY additional_information1 {
            get {
                return this.additional_information1Field;
            }
            set {
                this.additional_information1Field = value;
            }
        }
        
        /// <remarks/>
        public STAMP_ADDITIONAL_INFORMATION_TYPE_CAPABILITY_ENTRY additional_information2 {
            get {
                return this.additional_information2Field;
            }
            set {
                this.additional_information2Field = value;
            }
        }
        
        /// <remarks/>
        public STAMP_ADDITIONAL_INFORMATION_TYPE_CAPABILITY_ENTRY additional_information3 {
            get {
                return this.additional_information3Field;
            }
            set {
                this.additional_information3Field = value;
            }
        }
        
        /// <remarks/>
        public STAMP_ADDITIONAL_INFORMATION_TYPE_CAPABILITY_ENTRY additional_information4 {
            get {
                return this.additional_information4Field;
            }
            set {
                this.additional_information4Field = value;
            }
        }
        
        /// <remarks/>
        public STAMP_ADDITIONAL_INFORMATION_TYPE_CAPABILITY_ENTRY additional_information5 {
            get {
                return this.additional_information5Field;
            }
            set {
                this.additional_information5Field = value;
            }
        }
        
        /// <remarks/>
        public STAMP_ADDITIONAL_INFORMATION_TYPE_CAPABILITY_ENTRY additional_information6 {
            get {
                return this.additional_information6Field;
            }
            set {
                this.additional_information6Field = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [XmlType(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class STAMP_ADDITIONAL_INFORMATION_TYPE_CAPABILITY_ENTRY {
        
        private STAMP_ADDITIONAL_INFORMATION_TYPE[] stamp_additional_informationField;

        private READ_WRITE_TYPE read_writeField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("stamp_additional_information")]
        public STAMP_ADDITIONAL_INFORMATION_TYPE[] stamp_additional_information {
            get {
                return this.stamp_additional_informationField;
            }
            set {
                this.stamp_additional_informationField = value;
            }
        }
        
        /// <remarks/>
        public READ_WRITE_TYPE read_write {
            get {
                return this.read_writeField;
            }
            set {
                this.read_writeField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [XmlType(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class STAMP_ADDITIONAL_INFORMATION_CHARACTERS_CAPABILITY_ENTRY {
        
        private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY additional_information_characters1Field;
        
        private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY additional_information_characters2Field;
        
        /// <remarks/>
        public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY additional_information_characters1 {
            get {
                return this.additional_information_characters1Field;
            }
            set {
                this.additional_information_characters1Field = value;
            }
        }
        
        /// <remarks/>
        public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY additional_information_characters2 {
            get {
                return this.additional_information_characters2Field;
            }
            set {
                this.additional_information_characters2Field = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [XmlType(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class STAMP_DATE_FORMAT_TYPE_CAPABILITY_ENTRY {
        
        private STAMP_DATE_FORMAT_TYPE[] stamp_date_formatField;
        
        private READ_WRITE_TYPE read_writeField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("stamp_date_format")]
        public STAMP_DATE_FORMAT_TYPE[] stamp_date_format {
            get {
                return this.stamp_date_formatField;
            }
            set {
                this.stamp_date_formatField = value;
            }
        }
        
        /// <remarks/>
        public READ_WRITE_TYPE read_write {
            get {
                return this.read_writeField;
            }
            set {
                this.read_writeField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [XmlType(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class IMAGE_EDIT_SETTING_CAPABILITY_ENTRY {
        
        private ON_OFF_TYPE_CAPABILITY_ENTRY centeringField;
        
        /// <remarks/>
        public ON_OFF_TYPE_CAPABILITY_ENTRY centering {
            get {
                return this.centeringField;
            }
            set {
                this.centeringField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [XmlType(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class OUTPUT_CUSTOM_RANGE_SETTING_CAPABILITY_ENTRY {
        
        private ON_OFF_TYPE_CAPABILITY_ENTRY output_settingField;
        
        private OCCURRENCE_NUMERICAL_TYPE_CAPABILITY_ENTRY output_custom_rangeField;
        
        /// <remarks/>
        public ON_OFF_TYPE_CAPABILITY_ENTRY output_setting {
            get {
                return this.output_settingField;
            }
            set {
                this.output_settingField = value;
            }
        }
        
        /// <remarks/>
        public OCCURRENCE_NUMERICAL_TYPE_CAPABILITY_ENTRY output_custom_range {
            get {
                return this.output_custom_rangeField;
            }
            set {
                this.output_custom_rangeField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [XmlType(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class OCCURRENCE_NUMERICAL_TYPE_CAPABILITY_ENTRY {
        
        private VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY variable_type_numerical_capabilityField;
        
        private int max_occurrenceField;
        
        /// <remarks/>
        public VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY variable_type_numerical_capability {
            get {
                return this.variable_type_numerical_capabilityField;
            }
            set {
                this.variable_type_numerical_capabilityField = value;
            }
        }
        
        /// <remarks/>
        public int max_occurrence {
            get {
                return this.max_occurrenceField;
            }
            set {
                this.max_occurrenceField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [XmlType(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class USE_FILE_SETTING_FOR_SENDING_ENTRY {
        
        private ON_OFF_TYPE exposure_levelField;
        
        private bool exposure_levelFieldSpecified;
        
        private ON_OFF_TYPE original_imageField;
        
        private bool original_imageFieldSpecified;
        
        private ON_OFF_TYPE color_modeField;
        
        private bool color_modeFieldSpecified;
        
        private ON_OFF_TYPE sharpness_settingField;
        
        private bool sharpness_settingFieldSpecified;
        
        private ON_OFF_TYPE background_exposure_settingField;
        
        private bool background_exposure_settingFieldSpecified;
        
        private ON_OFF_TYPE prevent_bleed_throughField;
        
        private bool prevent_bleed_throughFieldSpecified;
        
        private ON_OFF_TYPE send_scan_resolutionField;
        
        private bool send_scan_resolutionFieldSpecified;
        
        private ON_OFF_TYPE contrastField;
        
        private bool contrastFieldSpecified;
        
        /// <remarks/>
        public ON_OFF_TYPE exposure_level {
            get {
                return this.exposure_levelField;
            }
            set {
                this.exposure_levelField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool exposure_levelSpecified {
            get {
                return this.exposure_levelFieldSpecified;
            }
            set {
                this.exposure_levelFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public ON_OFF_TYPE original_image {
            get {
                return this.original_imageField;
            }
            set {
                this.original_imageField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool original_imageSpecified {
            get {
                return this.original_imageFieldSpecified;
            }
            set {
                this.original_imageFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public ON_OFF_TYPE color_mode {
            get {
                return this.color_modeField;
            }
            set {
                this.color_modeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool color_modeSpecified {
            get {
                return this.color_modeFieldSpecified;
            }
            set {
                this.color_modeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public ON_OFF_TYPE sharpness_setting {
            get {
                return this.sharpness_settingField;
            }
            set {
                this.sharpness_settingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool sharpness_settingSpecified {
            get {
                return this.sharpness_settingFieldSpecified;
            }
            set {
                this.sharpness_settingFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public ON_OFF_TYPE background_exposure_setting {
            get {
                return this.background_exposure_settingField;
            }
            set {
                this.background_exposure_settingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool background_exposure_settingSpecified {
            get {
                return this.background_exposure_settingFieldSpecified;
            }
            set {
                this.background_exposure_settingFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public ON_OFF_TYPE prevent_bleed_through {
            get {
                return this.prevent_bleed_throughField;
            }
            set {
                this.prevent_bleed_throughField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool prevent_bleed_throughSpecified {
            get {
                return this.prevent_bleed_throughFieldSpecified;
            }
            set {
                this.prevent_bleed_throughFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public ON_OFF_TYPE send_scan_resolution {
            get {
                return this.send_scan_resolutionField;
            }
            set {
                this.send_scan_resolutionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool send_scan_resolutionSpecified {
            get {
                return this.send_scan_resolutionFieldSpecified;
            }
            set {
                this.send_scan_resolutionFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public ON_OFF_TYPE contrast {
            get {
                return this.contrastField;
            }
            set {
                this.contrastField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool contrastSpecified {
            get {
                return this.contrastFieldSpecified;
            }
            set {
                this.contrastFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [XmlType(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class JOB_CHILD_ELEMENT_FAX_ENTRY {
        
        private string fax_numberField;
        
        private int connection_beginning_speedField;
        
        private bool connection_beginning_speedFieldSpecified;
        
        private ON_OFF_TYPE ecmField;
        
        private bool ecmFieldSpecified;
        
        private string fcode_sub_addressField;
        
        private string fcode_passwordField;
        
        private int code_key_idField;
        
        private bool code_key_idFieldSpecified;
        
        private ON_OFF_TYPE code_send_settingField;
        
        private bool code_send_settingFieldSpecified;
        
        private int code_box_numberField;
        
        private bool code_box_numberFieldSpecified;
        
        private ON_OFF_TYPE code_box_settingField;
        
        private bool code_box_settingFieldSpecified;
        
        /// <remarks/>
        public string fax_number {
            get {
                return this.fax_numberField;
            }
            set {
                this.fax_numberField = value;
            }
        }
        
        /// <remarks/>
        public int connection_beginning_speed {
            get {
                return this.connection_beginning_speedField;
            }
            set {
                this.connection_beginning_speedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool connection_beginning_speedSpecified {
            get {
                return this.connection_beginning_speedFieldSpecified;
            }
            set {
                this.connection_beginning_speedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public ON_OFF_TYPE ecm {
            get {
                return this.ecmField;
            }
            set {
                this.ecmField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ecmSpecified {
            get {
                return this.ecmFieldSpecified;
            }
            set {
                this.ecmFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public string fcode_sub_address {
            get {
                return this.fcode_sub_addressField;
            }
            set {
                this.fcode_sub_addressField = value;
            }
        }
        
        /// <remarks/>
        public string fcode_password {
            get {
                return this.fcode_passwordField;
            }
            set {
                this.fcode_passwordField = value;
            }
        }
        
        /// <remarks/>
        public int code_key_id {
            get {
                return this.code_key_idField;
            }
            set {
                this.code_key_idField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool code_key_idSpecified {
            get {
                return this.code_key_idFieldSpecified;
            }
            set {
                this.code_key_idFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public ON_OFF_TYPE code_send_setting {
            get {
                return this.code_send_settingField;
            }
            set {
                this.code_send_settingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool code_send_settingSpecified {
            get {
                return this.code_send_settingFieldSpecified;
            }
            set {
                this.code_send_settingFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int code_box_number {
            get {
                return this.code_box_numberField;
            }
            set {
                this.code_box_numberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool code_box_numberSpecified {
            get {
                return this.code_box_numberFieldSpecified;
            }
            set {
                this.code_box_numberFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public ON_OFF_TYPE code_box_setting {
            get {
                return this.code_box_settingField;
            }
            set {
                this.code_box_settingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool code_box_settingSpecified {
            get {
                return this.code_box_settingFieldSpecified;
            }
            set {
                this.code_box_settingFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [XmlType(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class JOB_CHILD_ELEMENT_IFAX_ENTRY {
        
        private string addressField;
        
        private IFAX_MODE_TYPE modeField;
        
        private bool modeFieldSpecified;
        
        private IMAGE_RESOLUTION_TYPE[] send_resolutionField;
        
        private IFAX_IMAGE_FILE_FORMAT_TYPE file_formatField;
        
        private bool file_formatFieldSpecified;
        
        private IFAX_SENDING_SIZE_TYPE file_sizeField;
        
        private bool file_sizeFieldSpecified;
        
        private SENDING_MODE_TYPE sending_modeField;
        
        private bool sending_modeFieldSpecified;
        
        /// <remarks/>
        public string address {
            get {
                return this.addressField;
            }
            set {
                this.addressField = value;
            }
        }
        
        /// <remarks/>
        public IFAX_MODE_TYPE mode {
            get {
                return this.modeField;
            }
            set {
                this.modeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool modeSpecified {
            get {
                return this.modeFieldSpecified;
            }
            set {
                this.modeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("send_resolution")]
        public IMAGE_RESOLUTION_TYPE[] send_resolution {
            get {
                return this.send_resolutionField;
            }
            set {
                this.send_resolutionField = value;
            }
        }
        
        /// <remarks/>
        public IFAX_IMAGE_FILE_FORMAT_TYPE file_format {
            get {
                return this.file_formatField;
            }
            set {
                this.file_formatField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool file_formatSpecified {
            get {
                return this.file_formatFieldSpecified;
            }
            set {
                this.file_formatFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public IFAX_SENDING_SIZE_TYPE file_size {
            get {
                return this.file_sizeField;
            }
            set {
                this.file_sizeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool file_sizeSpecified {
            get {
                return this.file_sizeFieldSpecified;
            }
            set {
                this.file_sizeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public SENDING_MODE_TYPE sending_mode {
            get {
                return this.sending_modeField;
            }
            set {
                this.sending_modeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool sending_modeSpecified {
            get {
                return this.sending_modeFieldSpecified;
            }
            set {
                this.sending_modeFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [XmlType(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class JOB_CHILD_ELEMENT_SMB_ENTRY {
        
        private string server_nameField;
        
        private string file_pathField;
        
        private int port_numberField;
        
        private bool port_numberFieldSpecified;
        
        private string login_nameField;
        
        private string login_passwordField;
        
        /// <remarks/>
        public string server_name {
            get {
                return this.server_nameField;
            }
            set {
                this.server_nameField = value;
            }
        }
        
        /// <remarks/>
        public string file_path {
            get {
                return this.file_pathField;
            }
            set {
                this.file_pathField = value;
            }
        }
        
        /// <remarks/>
        public int port_number {
            get {
                return this.port_numberField;
            }
            set {
                this.port_numberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool port_numberSpecified {
            get {
                return this.port_numberFieldSpecified;
            }
            set {
                this.port_numberFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public string login_name {
            get {
                return this.login_nameField;
            }
            set {
                this.login_nameField = value;
            }
        }
        
        /// <remarks/>
        public string login_password {
            get {
                return this.login_passwordField;
            }
            set {
                this.login_passwordField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [XmlType(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class JOB_CHILD_ELEMENT_FTP_ENTRY {
        
        private string server_nameField;
        
        private string file_pathField;
        
        private int port_numberField;
        
        private bool port_numberFieldSpecified;
        
        private string login_nameField;
        
        private string login_passwordField;
        
        private ON_OFF_TYPE secure_sendField;
        
        private bool secure_sendFieldSpecified;
        
        private FTP_ENCRYPT_TYPE encrypt_typeField;
        
        private bool encrypt_typeFieldSpecified;
        
        /// <remarks/>
        public string server_name {
            get {
                return this.server_nameField;
            }
            set {
                this.server_nameField = value;
            }
        }
        
        /// <remarks/>
        public string file_path {
            get {
                return this.file_pathField;
            }
            set {
                this.file_pathField = value;
            }
        }
        
        /// <remarks/>
        public int port_number {
            get {
                return this.port_numberField;
            }
            set {
                this.port_numberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool port_numberSpecified {
            get {
                return this.port_numberFieldSpecified;
            }
            set {
                this.port_numberFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public string login_name {
            get {
                return this.login_nameField;
            }
            set {
                this.login_nameField = value;
            }
        }
        
        /// <remarks/>
        public string login_password {
            get {
                return this.login_passwordField;
            }
            set {
                this.login_passwordField = value;
            }
        }
        
        /// <remarks/>
        public ON_OFF_TYPE secure_send {
            get {
                return this.secure_sendField;
            }
            set {
                this.secure_sendField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool secure_sendSpecified {
            get {
                return this.secure_sendFieldSpecified;
            }
            set {
                this.secure_sendFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public FTP_ENCRYPT_TYPE encrypt_type {
            get {
                return this.encrypt_typeField;
            }
            set {
                this.encrypt_typeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool encrypt_typeSpecified {
            get {
                return this.encrypt_typeFieldSpecified;
            }
            set {
                this.encrypt_typeFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [XmlType(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class JOB_CHILD_ELEMENT_EMAIL_ENTRY {
        
        private string addressField;
        
        /// <remarks/>
        public string address {
            get {
                return this.addressField;
            }
            set {
                this.addressField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [XmlType(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class JOB_CHILD_ELEMENT_ENTRY {
        
        private JOB_CHILD_ELEMENT_EMAIL_ENTRY[] email_informationField;
        
        private JOB_CHILD_ELEMENT_FTP_ENTRY[] ftp_informationField;
        
        private JOB_CHILD_ELEMENT_SMB_ENTRY[] smb_informationField;
        
        private JOB_CHILD_ELEMENT_IFAX_ENTRY[] ifax_informationField;
        
        private JOB_CHILD_ELEMENT_FAX_ENTRY[] fax_informationField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("email_information")]
        public JOB_CHILD_ELEMENT_EMAIL_ENTRY[] email_information {
            get {
                return this.email_informationField;
            }
            set {
                this.email_informationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ftp_information")]
        public JOB_CHILD_ELEMENT_FTP_ENTRY[] ftp_information {
            get {
                return this.ftp_informationField;
            }
            set {
                this.ftp_informationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("smb_information")]
        public JOB_CHILD_ELEMENT_SMB_ENTRY[] smb_information {
            get {
                return this.smb_informationField;
            }
            set {
                this.smb_informationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ifax_information")]
        public JOB_CHILD_ELEMENT_IFAX_ENTRY[] ifax_information {
            get {
                return this.ifax_informationField;
            }
            set {
                this.ifax_informationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("fax_information")]
        public JOB_CHILD_ELEMENT_FAX_ENTRY[] fax_information {
            get {
                return this.fax_informationField;
            }
            set {
                this.fax_informationField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [XmlType(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class TIMER_SEND_SETTING_ENTRY {
        
        private ON_OFF_TYPE modeField;
        
        private bool modeFieldSpecified;
        
        private System.DateTime timerField;
        
        private bool timerFieldSpecified;
        
        /// <remarks/>
        public ON_OFF_TYPE mode {
            get {
                return this.modeField;
            }
            set {
                this.modeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool modeSpecified {
            get {
                return this.modeFieldSpecified;
            }
            set {
                this.modeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="time")]
        public System.DateTime timer {
            get {
                return this.timerField;
            }
            set {
                this.timerField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool timerSpecified {
            get {
                return this.timerFieldSpecified;
            }
            set {
                this.timerFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [XmlType(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class MAIL_INFORMATION_ENTRY {
        
        private string email_subjectField;
        
        private string email_bodyField;
        
        private string ifax_subjectField;
        
        private string ifax_bodyField;
        
        /// <remarks/>
        public string email_subject {
            get {
                return this.email_subjectField;
            }
            set {
                this.email_subjectField = value;
            }
        }
        
        /// <remarks/>
        public string email_body {
            get {
                return this.email_bodyField;
            }
            set {
                this.email_bodyField = value;
            }
        }
        
        /// <remarks/>
        public string ifax_subject {
            get {
                return this.ifax_subjectField;
            }
            set {
                this.ifax_subjectField = value;
            }
        }
        
        /// <remarks/>
        public string ifax_body {
            get {
                return this.ifax_bodyField;
            }
            set {
                this.ifax_bodyField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [XmlType(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class SEND_SCAN_RESOLUTION_ENTRY {
        
        private IMAGE_RESOLUTION_TYPE fax_resolutionField;
        
        private bool fax_resolutionFieldSpecified;
        
        /// <remarks/>
        public IMAGE_RESOLUTION_TYPE fax_resolution {
            get {
                return this.fax_resolutionField;
            }
            set {
                this.fax_resolutionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool fax_resolutionSpecified {
            get {
                return this.fax_resolutionFieldSpecified;
            }
            set {
                this.fax_resolutionFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [XmlType(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class SEND_SETTING_ENTRY {
        
        private SEND_SCAN_RESOLUTION_ENTRY send_scan_resolutionField;
        
        private SENDING_SIZE_TYPE send_size_selectionField;
        
        private bool send_size_selectionFieldSpecified;
        
        private MAIL_INFORMATION_ENTRY mail_informationField;
        
        private ON_OFF_TYPE secure_sendField;
        
        private bool secure_sendFieldSpecified;
        
        private FAX_DIRECT_TRANSMISSION_MODE_TYPE fax_direct_transmissionField;
        
        private bool fax_direct_transmissionFieldSpecified;
        
        /// <remarks/>
        public SEND_SCAN_RESOLUTION_ENTRY send_scan_resolution {
            get {
                return this.send_scan_resolutionField;
            }
            set {
                this.send_scan_resolutionField = value;
            }
        }
        
        /// <remarks/>
        public SENDING_SIZE_TYPE send_size_selection {
            get {
                return this.send_size_selectionField;
            }
            set {
                this.send_size_selectionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool send_size_selectionSpecified {
            get {
                return this.send_size_selectionFieldSpecified;
            }
            set {
                this.send_size_selectionFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public MAIL_INFORMATION_ENTRY mail_information {
            get {
                return this.mail_informationField;
            }
            set {
                this.mail_informationField = value;
            }
        }
        
        /// <remarks/>
        public ON_OFF_TYPE secure_send {
            get {
                return this.secure_sendField;
            }
            set {
                this.secure_sendField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool secure_sendSpecified {
            get {
                return this.secure_sendFieldSpecified;
            }
            set {
                this.secure_sendFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public FAX_DIRECT_TRANSMISSION_MODE_TYPE fax_direct_transmission {
            get {
                return this.fax_direct_transmissionField;
            }
            set {
                this.fax_direct_transmissionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool fax_direct_transmissionSpecified {
            get {
                return this.fax_direct_transmissionFieldSpecified;
            }
            set {
                this.fax_direct_transmissionFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [XmlType(Namespace = "http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ENCRYPTION_PDF_ENTRY {
        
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
        
        /// <remarks/>
        public ON_OFF_TYPE open_password_mode {
            get {
                return this.open_password_modeField;
            }
            set {
                this.open_password_modeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool open_password_modeSpecified {
            get {
                return this.open_password_modeFieldSpecified;
            }
            set {
                this.open_password_modeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public ON_OFF_TYPE print_password_mode {
            get {
                return this.print_password_modeField;
            }
            set {
                this.print_password_modeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool print_password_modeSpecified {
            get {
                return this.print_password_modeFieldSpecified;
            }
            set {
                this.print_password_modeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public ENCRYPTION_PDF_LEVEL_TYPE encryption_level {
            get {
                return this.encryption_levelField;
            }
            set {
                this.encryption_levelField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool encryption_levelSpecified {
            get {
                return this.encryption_levelFieldSpecified;
            }
            set {
                this.encryption_levelFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public string document_password {
            get {
                return this.document_passwordField;
            }
            set {
                this.document_passwordField = value;
            }
        }
        
        /// <remarks/>
        public string access_password {
            get {
                return this.access_passwordField;
            }
            set {
                this.access_passwordField = value;
            }
        }
        
        /// <remarks/>
        public ENCRYPT_PDF_PRINTING_ALLOWED_TYPE print_permit {
            get {
                return this.print_permitField;
            }
            set {
                this.print_permitField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool print_permitSpecified {
            get {
                return this.print_permitFieldSpecified;
            }
            set {
                this.print_permitFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public ENCRYPT_PDF_CHANGES_ALLOWED_TYPE edit_permit {
            get {
                return this.edit_permitField;
            }
            set {
                this.edit_permitField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool edit_permitSpecified {
            get {
                return this.edit_permitFieldSpecified;
            }
            set {
                this.edit_permitFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public ON_OFF_TYPE copy_accessibility {
            get {
                return this.copy_accessibilityField;
            }
            set {
                this.copy_accessibilityField = value;
            }
        }
        
        /// <remarks/>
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
}
