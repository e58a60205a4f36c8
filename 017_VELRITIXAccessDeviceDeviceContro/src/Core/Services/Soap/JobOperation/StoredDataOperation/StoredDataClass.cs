using System;
using System.Xml.Serialization;

namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.JobOperation.StoredDataOperation
{
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    public class IMAGE_RESOLUTION_TYPE_CAPABILITY_ENTRY {
        
        private IMAGE_RESOLUTION_TYPE[] image_resolutionField;
        
        private READ_WRITE_TYPE read_writeField;
        
        private int max_occurrenceField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("image_resolution")]
        public IMAGE_RESOLUTION_TYPE[] image_resolution {
            get {
                return this.image_resolutionField;
            }
            set {
                this.image_resolutionField = value;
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    public class JOB_CHILD_ELEMENT_SMB_CAPABILITY_ENTRY {
        
        private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY server_nameField;
        
        private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY file_pathField;
        
        private VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY port_numberField;
        
        private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY login_nameField;
        
        private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY login_passwordField;
        
        private int max_occurrenceField;
        
        /// <remarks/>
        public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY server_name {
            get {
                return this.server_nameField;
            }
            set {
                this.server_nameField = value;
            }
        }
        
        /// <remarks/>
        public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY file_path {
            get {
                return this.file_pathField;
            }
            set {
                this.file_pathField = value;
            }
        }
        
        /// <remarks/>
        public VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY port_number {
            get {
                return this.port_numberField;
            }
            set {
                this.port_numberField = value;
            }
        }
        
        /// <remarks/>
        public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY login_name {
            get {
                return this.login_nameField;
            }
            set {
                this.login_nameField = value;
            }
        }
        
        /// <remarks/>
        public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY login_password {
            get {
                return this.login_passwordField;
            }
            set {
                this.login_passwordField = value;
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    public class FTP_ENCRYPT_TYPE_CAPABILITY_ENTRY {
        
        private FTP_ENCRYPT_TYPE[] ftp_encryptField;
        
        private READ_WRITE_TYPE read_writeField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("ftp_encrypt")]
        public FTP_ENCRYPT_TYPE[] ftp_encrypt {
            get {
                return this.ftp_encryptField;
            }
            set {
                this.ftp_encryptField = value;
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    public class JOB_CHILD_ELEMENT_FTP_CAPABILITY_ENTRY {
        
        private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY server_nameField;
        
        private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY file_pathField;
        
        private VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY port_numberField;
        
        private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY login_nameField;
        
        private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY login_passwordField;
        
        private ON_OFF_TYPE_CAPABILITY_ENTRY secure_sendField;
        
        private FTP_ENCRYPT_TYPE_CAPABILITY_ENTRY encrypt_typeField;
        
        private int max_occurrenceField;
        
        /// <remarks/>
        public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY server_name {
            get {
                return this.server_nameField;
            }
            set {
                this.server_nameField = value;
            }
        }
        
        /// <remarks/>
        public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY file_path {
            get {
                return this.file_pathField;
            }
            set {
                this.file_pathField = value;
            }
        }
        
        /// <remarks/>
        public VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY port_number {
            get {
                return this.port_numberField;
            }
            set {
                this.port_numberField = value;
            }
        }
        
        /// <remarks/>
        public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY login_name {
            get {
                return this.login_nameField;
            }
            set {
                this.login_nameField = value;
            }
        }
        
        /// <remarks/>
        public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY login_password {
            get {
                return this.login_passwordField;
            }
            set {
                this.login_passwordField = value;
            }
        }
        
        /// <remarks/>
        public ON_OFF_TYPE_CAPABILITY_ENTRY secure_send {
            get {
                return this.secure_sendField;
            }
            set {
                this.secure_sendField = value;
            }
        }
        
        /// <remarks/>
        public FTP_ENCRYPT_TYPE_CAPABILITY_ENTRY encrypt_type {
            get {
                return this.encrypt_typeField;
            }
            set {
                this.encrypt_typeField = value;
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    public class JOB_CHILD_ELEMENT_EMAIL_CAPABILITY_ENTRY {
        
        private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY addressField;
        
        private int max_occurrenceField;
        
        /// <remarks/>
        public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY address {
            get {
                return this.addressField;
            }
            set {
                this.addressField = value;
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    public class JOB_CHILD_ELEMENT_CAPABILITY_ENTRY {
        
        private JOB_CHILD_ELEMENT_EMAIL_CAPABILITY_ENTRY email_informationField;
        
        private JOB_CHILD_ELEMENT_FTP_CAPABILITY_ENTRY ftp_informationField;
        
        private JOB_CHILD_ELEMENT_SMB_CAPABILITY_ENTRY smb_informationField;
        
        private JOB_CHILD_ELEMENT_IFAX_CAPABILITY_ENTRY ifax_informationField;
        
        private JOB_CHILD_ELEMENT_FAX_CAPABILITY_ENTRY fax_informationField;
        
        /// <remarks/>
        public JOB_CHILD_ELEMENT_EMAIL_CAPABILITY_ENTRY email_information {
            get {
                return this.email_informationField;
            }
            set {
                this.email_informationField = value;
            }
        }
        
        /// <remarks/>
        public JOB_CHILD_ELEMENT_FTP_CAPABILITY_ENTRY ftp_information {
            get {
                return this.ftp_informationField;
            }
            set {
                this.ftp_informationField = value;
            }
        }
        
        /// <remarks/>
        public JOB_CHILD_ELEMENT_SMB_CAPABILITY_ENTRY smb_information {
            get {
                return this.smb_informationField;
            }
            set {
                this.smb_informationField = value;
            }
        }
        
        /// <remarks/>
        public JOB_CHILD_ELEMENT_IFAX_CAPABILITY_ENTRY ifax_information {
            get {
                return this.ifax_informationField;
            }
            set {
                this.ifax_informationField = value;
            }
        }
        
        /// <remarks/>
        public JOB_CHILD_ELEMENT_FAX_CAPABILITY_ENTRY fax_information {
            get {
                return this.fax_informationField;
            }
            set {
                this.fax_informationField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    public class VARIABLE_TYPE_TIME_CAPABILITY_ENTRY {
        
        private System.DateTime min_time_settingField;
        
        private System.DateTime max_time_settingField;
        
        private READ_WRITE_TYPE read_writeField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="time")]
        public System.DateTime min_time_setting {
            get {
                return this.min_time_settingField;
            }
            set {
                this.min_time_settingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="time")]
        public System.DateTime max_time_setting {
            get {
                return this.max_time_settingField;
            }
            set {
                this.max_time_settingField = value;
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    public class TIMER_SEND_SETTING_CAPABILITY_ENTRY {
        
        private ON_OFF_TYPE_CAPABILITY_ENTRY modeField;
        
        private VARIABLE_TYPE_TIME_CAPABILITY_ENTRY timerField;
        
        /// <remarks/>
        public ON_OFF_TYPE_CAPABILITY_ENTRY mode {
            get {
                return this.modeField;
            }
            set {
                this.modeField = value;
            }
        }
        
        /// <remarks/>
        public VARIABLE_TYPE_TIME_CAPABILITY_ENTRY timer {
            get {
                return this.timerField;
            }
            set {
                this.timerField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    public class FAX_DIRECT_TRANSMISSION_MODE_TYPE_CAPABILITY_ENTRY {
        
        private FAX_DIRECT_TRANSMISSION_MODE_TYPE[] fax_direct_transmission_modeField;
        
        private READ_WRITE_TYPE read_writeField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("fax_direct_transmission_mode")]
        public FAX_DIRECT_TRANSMISSION_MODE_TYPE[] fax_direct_transmission_mode {
            get {
                return this.fax_direct_transmission_modeField;
            }
            set {
                this.fax_direct_transmission_modeField = value;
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    public class MAIL_INFORMATION_CAPABILITY_ENTRY {
        
        private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY email_subjectField;
        
        private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY email_bodyField;
        
        private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY ifax_subjectField;
        
        private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY ifax_bodyField;
        
        /// <remarks/>
        public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY email_subject {
            get {
                return this.email_subjectField;
            }
            set {
                this.email_subjectField = value;
            }
        }
        
        /// <remarks/>
        public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY email_body {
            get {
                return this.email_bodyField;
            }
            set {
                this.email_bodyField = value;
            }
        }
        
        /// <remarks/>
        public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY ifax_subject {
            get {
                return this.ifax_subjectField;
            }
            set {
                this.ifax_subjectField = value;
            }
        }
        
        /// <remarks/>
        public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY ifax_body {
            get {
                return this.ifax_bodyField;
            }
            set {
                this.ifax_bodyField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    public class SENDING_SIZE_TYPE_CAPABILITY_ENTRY {
        
        private SENDING_SIZE_TYPE[] sending_sizeField;
        
        private READ_WRITE_TYPE read_writeField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("sending_size")]
        public SENDING_SIZE_TYPE[] sending_size {
            get {
                return this.sending_sizeField;
            }
            set {
                this.sending_sizeField = value;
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    public class SEND_SCAN_RESOLUTION_CAPABILITY_ENTRY {
        
        private IMAGE_RESOLUTION_TYPE_CAPABILITY_ENTRY fax_resolutionField;
        
        /// <remarks/>
        public IMAGE_RESOLUTION_TYPE_CAPABILITY_ENTRY fax_resolution {
            get {
                return this.fax_resolutionField;
            }
            set {
                this.fax_resolutionField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    public class SEND_SETTING_CAPABILITY_ENTRY {
        
        private SEND_SCAN_RESOLUTION_CAPABILITY_ENTRY send_scan_resolutionField;
        
        private SENDING_SIZE_TYPE_CAPABILITY_ENTRY send_size_selectionField;
        
        private MAIL_INFORMATION_CAPABILITY_ENTRY mail_informationField;
        
        private ON_OFF_TYPE_CAPABILITY_ENTRY secure_sendField;
        
        private FAX_DIRECT_TRANSMISSION_MODE_TYPE_CAPABILITY_ENTRY fax_direct_transmissionField;
        
        /// <remarks/>
        public SEND_SCAN_RESOLUTION_CAPABILITY_ENTRY send_scan_resolution {
            get {
                return this.send_scan_resolutionField;
            }
            set {
                this.send_scan_resolutionField = value;
            }
        }
        
        /// <remarks/>
        public SENDING_SIZE_TYPE_CAPABILITY_ENTRY send_size_selection {
            get {
                return this.send_size_selectionField;
            }
            set {
                this.send_size_selectionField = value;
            }
        }
        
        /// <remarks/>
        public MAIL_INFORMATION_CAPABILITY_ENTRY mail_information {
            get {
                return this.mail_informationField;
            }
            set {
                this.mail_informationField = value;
            }
        }
        
        /// <remarks/>
        public ON_OFF_TYPE_CAPABILITY_ENTRY secure_send {
            get {
                return this.secure_sendField;
            }
            set {
                this.secure_sendField = value;
            }
        }
        
        /// <remarks/>
        public FAX_DIRECT_TRANSMISSION_MODE_TYPE_CAPABILITY_ENTRY fax_direct_transmission {
            get {
                return this.fax_direct_transmissionField;
            }
            set {
                this.fax_direct_transmissionField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    public class ENCRYPTION_PDF_LEVEL_TYPE_CAPABILITY_ENTRY {
        
        private ENCRYPTION_PDF_LEVEL_TYPE[] encryption_pdf_levelField;
        
        private READ_WRITE_TYPE read_writeField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("encryption_pdf_level")]
        public ENCRYPTION_PDF_LEVEL_TYPE[] encryption_pdf_level {
            get {
                return this.encryption_pdf_levelField;
            }
            set {
                this.encryption_pdf_levelField = value;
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    public class ENCRYPTION_PDF_CAPABILITY_ENTRY {
        
        private ON_OFF_TYPE_CAPABILITY_ENTRY open_password_modeField;
        
        private ON_OFF_TYPE_CAPABILITY_ENTRY print_password_modeField;
        
        private ENCRYPTION_PDF_LEVEL_TYPE_CAPABILITY_ENTRY encryption_levelField;
        
        private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY document_passwordField;
        
        private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY access_passwordField;
        
        private ENCRYPT_PDF_PRINTING_ALLOWED_TYPE_CAPABILITY_ENTRY print_permitField;
        
        private ENCRYPT_PDF_CHANGES_ALLOWED_TYPE_CAPABILITY_ENTRY edit_permitField;
        
        private ON_OFF_TYPE_CAPABILITY_ENTRY copy_accessibilityField;
        
        /// <remarks/>
        public ON_OFF_TYPE_CAPABILITY_ENTRY open_password_mode {
            get {
                return this.open_password_modeField;
            }
            set {
                this.open_password_modeField = value;
            }
        }
        
        /// <remarks/>
        public ON_OFF_TYPE_CAPABILITY_ENTRY print_password_mode {
            get {
                return this.print_password_modeField;
            }
            set {
                this.print_password_modeField = value;
            }
        }
        
        /// <remarks/>
        public ENCRYPTION_PDF_LEVEL_TYPE_CAPABILITY_ENTRY encryption_level {
            get {
                return this.encryption_levelField;
            }
            set {
                this.encryption_levelField = value;
            }
        }
        
        /// <remarks/>
        public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY document_password {
            get {
                return this.document_passwordField;
            }
            set {
                this.document_passwordField = value;
            }
        }
        
        /// <remarks/>
        public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY access_password {
            get {
                return this.access_passwordField;
            }
            set {
                this.access_passwordField = value;
            }
        }
        
        /// <remarks/>
        public ENCRYPT_PDF_PRINTING_ALLOWED_TYPE_CAPABILITY_ENTRY print_permit {
            get {
                return this.print_permitField;
            }
            set {
                this.print_permitField = value;
            }
        }
        
        /// <remarks/>
        public ENCRYPT_PDF_CHANGES_ALLOWED_TYPE_CAPABILITY_ENTRY edit_permit {
            get {
                return this.edit_permitField;
            }
            set {
                this.edit_permitField = value;
            }
        }
        
        /// <remarks/>
        public ON_OFF_TYPE_CAPABILITY_ENTRY copy_accessibility {
            get {
                return this.copy_accessibilityField;
            }
            set {
                this.copy_accessibilityField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    public class ENCRYPT_PDF_PRINTING_ALLOWED_TYPE_CAPABILITY_ENTRY {
        
        private ENCRYPT_PDF_PRINTING_ALLOWED_TYPE[] encrypt_pdf_printing_allowedField;
        
        private READ_WRITE_TYPE read_writeField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("encrypt_pdf_printing_allowed")]
        public ENCRYPT_PDF_PRINTING_ALLOWED_TYPE[] encrypt_pdf_printing_allowed {
            get {
                return this.encrypt_pdf_printing_allowedField;
            }
            set {
                this.encrypt_pdf_printing_allowedField = value;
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    public class ENCRYPT_PDF_CHANGES_ALLOWED_TYPE_CAPABILITY_ENTRY {
        
        private ENCRYPT_PDF_CHANGES_ALLOWED_TYPE[] encrypt_pdf_changes_allowedField;
        
        private READ_WRITE_TYPE read_writeField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("encrypt_pdf_changes_allowed")]
        public ENCRYPT_PDF_CHANGES_ALLOWED_TYPE[] encrypt_pdf_changes_allowed {
            get {
                return this.encrypt_pdf_changes_allowedField;
            }
            set {
                this.encrypt_pdf_changes_allowedField = value;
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    public class FILE_FORMAT_TYPE_CAPABILITY_ENTRY {
        
        private FILE_FORMAT_TYPE[] file_formatField;
        
        private READ_WRITE_TYPE read_writeField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("file_format")]
        public FILE_FORMAT_TYPE[] file_format {
            get {
                return this.file_formatField;
            }
            set {
                this.file_formatField = value;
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    public class FILE_SETTING_CAPABILITY_ENTRY {
        
        private FILE_FORMAT_TYPE_CAPABILITY_ENTRY file_formatField;
        
        private ADJUST_LEVEL_TYPE_CAPABILITY_ENTRY jpeg_image_compression_qualityField;
        
        private PDF_TYPE_CAPABILITY_ENTRY pdf_typeField;
        
        private HIGH_COMPRESS_PDF_QUALITY_TYPE_CAPABILITY_ENTRY high_compression_pdf_qualityField;
        
        private ENCRYPTION_PDF_CAPABILITY_ENTRY encryption_pdfField;
        
        /// <remarks/>
        public FILE_FORMAT_TYPE_CAPABILITY_ENTRY file_format {
            get {
                return this.file_formatField;
            }
            set {
                this.file_formatField = value;
            }
        }
        
        /// <remarks/>
        public ADJUST_LEVEL_TYPE_CAPABILITY_ENTRY jpeg_image_compression_quality {
            get {
                return this.jpeg_image_compression_qualityField;
            }
            set {
                this.jpeg_image_compression_qualityField = value;
            }
        }
        
        /// <remarks/>
        public PDF_TYPE_CAPABILITY_ENTRY pdf_type {
            get {
                return this.pdf_typeField;
            }
            set {
                this.pdf_typeField = value;
            }
        }
        
        /// <remarks/>
        public HIGH_COMPRESS_PDF_QUALITY_TYPE_CAPABILITY_ENTRY high_compression_pdf_quality {
            get {
                return this.high_compression_pdf_qualityField;
            }
            set {
                this.high_compression_pdf_qualityField = value;
            }
        }
        
        /// <remarks/>
        public ENCRYPTION_PDF_CAPABILITY_ENTRY encryption_pdf {
            get {
                return this.encryption_pdfField;
            }
            set {
                this.encryption_pdfField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    public class ADJUST_LEVEL_TYPE_CAPABILITY_ENTRY {
        
        private ADJUST_LEVEL_TYPE[] adjust_levelField;
        
        private READ_WRITE_TYPE read_writeField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("adjust_level")]
        public ADJUST_LEVEL_TYPE[] adjust_level {
            get {
                return this.adjust_levelField;
            }
            set {
                this.adjust_levelField = value;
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    public class PDF_TYPE_CAPABILITY_ENTRY {
        
        private PDF_TYPE[] pdfField;
        
        private READ_WRITE_TYPE read_writeField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("pdf")]
        public PDF_TYPE[] pdf {
            get {
                return this.pdfField;
            }
            set {
                this.pdfField = value;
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    public class HIGH_COMPRESS_PDF_QUALITY_TYPE_CAPABILITY_ENTRY {
        
        private HIGH_COMPRESS_PDF_QUALITY_TYPE[] high_compress_pdf_qualityField;
        
        private READ_WRITE_TYPE read_writeField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("high_compress_pdf_quality")]
        public HIGH_COMPRESS_PDF_QUALITY_TYPE[] high_compress_pdf_quality {
            get {
                return this.high_compress_pdf_qualityField;
            }
            set {
                this.high_compress_pdf_qualityField = value;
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    public class SCAN_COLOR_SETTING_CAPABILITY_ENTRY {
        
        private COLOR_MODE_TYPE_CAPABILITY_ENTRY color_modeField;
        
        /// <remarks/>
        public COLOR_MODE_TYPE_CAPABILITY_ENTRY color_mode {
            get {
                return this.color_modeField;
            }
            set {
                this.color_modeField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/job/stored_data_operation")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    public class COLOR_MODE_TYPE_CAPABILITY_ENTRY {
        
        private COLOR_MODE_TYPE[] color_modeField;
        
        private READ_WRITE_TYPE read_writeField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("color_mode")]
        public COLOR_MODE_TYPE[] color_mode {
            get {
                return this.color_modeField;
            }
            set {
                this.color_modeField = value;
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
}
