namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.FaxSettings {
    using System.Xml.Serialization;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/fax_setting")]
    public class FORWARD_INFORMATION_ENTRY {
        
        private FORWARD_NAME_INFORMATION_ENTRY name_informationField;
        
        private int search_priorityField;

        private bool search_priorityFieldSpecified;
        
        private SEARCH_TYPE search_typeField;
        
        private REQUIREMENT_TYPE requirement_typeField;
        
        private FORWARD_CONDITION_ENTRY conditionField;
        
        private FORWARD_DATE_ENTRY dateField;
        
        private FILE_FORMAT_TYPE file_formatField;
        
        private PDF_TYPE pdf_typeField;

        private bool pdf_typeFieldSpecified;
        
        private ENCRYPT_PDF_ENTRY encrypt_pdfField;
        
        private FILE_SEPARATION_TYPE file_separationField;

        private bool file_separationFieldSpecified;
        
        private string file_nameField;
        
        private ADDITIONAL_INFORMATION_TYPE additional_informationField;
        
        private ADDRESS_POSITION_TYPE address_positionField;
        
        private SUBJECT_ADDITIONAL_INFORMATION_TYPE subject_additional_informationField;
        
        private ON_OFF_TYPE secure_modeField;
        
        private ON_OFF_TYPE effective_modeField;
        
        private ON_OFF_TYPE send_modeField;
        
        private PRINT_SETTING_ENTRY print_settingField;
        
        private SAVE_FAX_BOX_SETTING_ENTRY save_fax_box_settingField;
        
        private int file_separation_per_pageField;

        private bool file_separation_per_pageFieldSpecified;
        
        public FORWARD_NAME_INFORMATION_ENTRY name_information {
            get {
                return this.name_informationField;
            }
            set {
                this.name_informationField = value;
            }
        }
        
        public int search_priority {
            get {
                return this.search_priorityField;
            }
            set {
                this.search_priorityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool search_prioritySpecified {
            get {
                return this.search_priorityFieldSpecified;
            }
            set {
                this.search_priorityFieldSpecified = value;
            }
        }
        
        public SEARCH_TYPE search_type {
            get {
                return this.search_typeField;
            }
            set {
                this.search_typeField = value;
            }
        }
        
        public REQUIREMENT_TYPE requirement_type {
            get {
                return this.requirement_typeField;
            }
            set {
                this.requirement_typeField = value;
            }
        }
        
        public FORWARD_CONDITION_ENTRY condition {
            get {
                return this.conditionField;
            }
            set {
                this.conditionField = value;
            }
        }
        
        public FORWARD_DATE_ENTRY date {
            get {
                return this.dateField;
            }
            set {
                this.dateField = value;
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
        
        public ENCRYPT_PDF_ENTRY encrypt_pdf {
            get {
                return this.encrypt_pdfField;
            }
            set {
                this.encrypt_pdfField = value;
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
        
        public string file_name {
            get {
                return this.file_nameField;
            }
            set {
                this.file_nameField = value;
            }
        }
        
        public ADDITIONAL_INFORMATION_TYPE additional_information {
            get {
                return this.additional_informationField;
            }
            set {
                this.additional_informationField = value;
            }
        }
        
        public ADDRESS_POSITION_TYPE address_position {
            get {
                return this.address_positionField;
            }
            set {
                this.address_positionField = value;
            }
        }
        
        public SUBJECT_ADDITIONAL_INFORMATION_TYPE subject_additional_information {
            get {
                return this.subject_additional_informationField;
            }
            set {
                this.subject_additional_informationField = value;
            }
        }
        
        public ON_OFF_TYPE secure_mode {
            get {
                return this.secure_modeField;
            }
            set {
                this.secure_modeField = value;
            }
        }
        
        public ON_OFF_TYPE effective_mode {
            get {
                return this.effective_modeField;
            }
            set {
                this.effective_modeField = value;
            }
        }
        
        public ON_OFF_TYPE send_mode {
            get {
                return this.send_modeField;
            }
            set {
                this.send_modeField = value;
            }
        }
        
        public PRINT_SETTING_ENTRY print_setting {
            get {
                return this.print_settingField;
            }
            set {
                this.print_settingField = value;
            }
        }
        
        public SAVE_FAX_BOX_SETTING_ENTRY save_fax_box_setting {
            get {
                return this.save_fax_box_settingField;
            }
            set {
                this.save_fax_box_settingField = value;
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
}
