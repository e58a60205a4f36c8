namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings {
    using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap;
    using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;

    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting", IsNullable=false)]
    public class get_service_informationRequest {
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public class SEND_ENCRYPTION_TYPE_CAPABILITY_ENTRY {
        
        private SEND_ENCRYPTION_TYPE[] send_encryptionField;
        
        private READ_WRITE_TYPE read_writeField;
        
        private int max_occurrenceField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("send_encryption")]
        public SEND_ENCRYPTION_TYPE[] send_encryption {
            get {
                return this.send_encryptionField;
            }
            set {
                this.send_encryptionField = value;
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
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public class SEND_JOB_ENCRYPTION_CAPABILITY_ENTRY {
        private SEND_ENCRYPTION_TYPE_CAPABILITY_ENTRY send_encryptionField;
        
        /// <remarks/>
        public SEND_ENCRYPTION_TYPE_CAPABILITY_ENTRY send_encryption
        {
            get {
                return this.send_encryptionField;
            }
            set {
                this.send_encryptionField = value;
            }
        }
    }
    
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public class HUMAN_SENSOR_LEVEL_TYPE_CAPABILITY_ENTRY {
        
        private HUMAN_SENSOR_LEVEL_TYPE[] human_sensor_levelField;
        
        private READ_WRITE_TYPE read_writeField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("human_sensor_level", Order=0)]
        public HUMAN_SENSOR_LEVEL_TYPE[] human_sensor_level {
            get {
                return this.human_sensor_levelField;
            }
            set {
                this.human_sensor_levelField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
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
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public class HUMAN_SENSOR_SETTING_CAPABILITY_ENTRY {
        
        private ON_OFF_TYPE_CAPABILITY_ENTRY modeField;
        
        private HUMAN_SENSOR_LEVEL_TYPE_CAPABILITY_ENTRY levelField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ON_OFF_TYPE_CAPABILITY_ENTRY mode {
            get {
                return this.modeField;
            }
            set {
                this.modeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public HUMAN_SENSOR_LEVEL_TYPE_CAPABILITY_ENTRY level {
            get {
                return this.levelField;
            }
            set {
                this.levelField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public class EMAIL_ATTACHMENT_METHOD_TYPE_CAPABILITY_ENTRY {
        private EMAIL_ATTACHMENT_METHOD_TYPE[] email_attachment_methodField;
        
        private READ_WRITE_TYPE read_writeField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("email_attachment_method", Order=0)]
        public EMAIL_ATTACHMENT_METHOD_TYPE[] email_attachment_method {
            get {
                return this.email_attachment_methodField;
            }
            set {
                this.email_attachment_methodField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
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
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public class I_FAX_SEND_RESOLUTION_TYPE_CAPABILITY_ENTRY {
        
        private I_FAX_SEND_RESOLUTION_TYPE[] i_fax_send_resolutionField;
        
        private READ_WRITE_TYPE read_writeField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("i_fax_send_resolution")]
        public I_FAX_SEND_RESOLUTION_TYPE[] i_fax_send_resolution {
            get {
                return this.i_fax_send_resolutionField;
            }
            set {
                this.i_fax_send_resolutionField = value;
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
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public class SEND_JOB_SETTING_CAPABILITY_ENTRY {
        private I_FAX_SEND_RESOLUTION_TYPE_CAPABILITY_ENTRY i_fax_send_resolutionField;
        
        private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY e_mail_subjectField;
        
        private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY i_fax_subjectField;
        
        private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY e_mail_bodyField;
        
        private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY i_fax_bodyField;
        
        private ON_OFF_TYPE_CAPABILITY_ENTRY secure_sendField;
        
        private EMAIL_ATTACHMENT_METHOD_TYPE_CAPABILITY_ENTRY email_attachment_methodField;
        
        /// <remarks/>
        public I_FAX_SEND_RESOLUTION_TYPE_CAPABILITY_ENTRY i_fax_send_resolution {
            get {
                return this.i_fax_send_resolutionField;
            }
            set {
                this.i_fax_send_resolutionField = value;
            }
        }
        
        /// <remarks/>
        public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY e_mail_subject {
            get {
                return this.e_mail_subjectField;
            }
            set {
                this.e_mail_subjectField = value;
            }
        }
        
        /// <remarks/>
        public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY i_fax_subject {
            get {
                return this.i_fax_subjectField;
            }
            set {
                this.i_fax_subjectField = value;
            }
        }
        
        /// <remarks/>
        public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY e_mail_body {
            get {
                return this.e_mail_bodyField;
            }
            set {
                this.e_mail_bodyField = value;
            }
        }
        
        /// <remarks/>
        public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY i_fax_body {
            get {
                return this.i_fax_bodyField;
            }
            set {
                this.i_fax_bodyField = value;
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
        public EMAIL_ATTACHMENT_METHOD_TYPE_CAPABILITY_ENTRY email_attachment_method {
            get {
                return this.email_attachment_methodField;
            }
            set {
                this.email_attachment_methodField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public class VARIABLE_TYPE_STRING_CAPABILITY_ENTRY {
        
        private int min_lengthField;
        
        private int max_lengthField;
        
        private CHARACTER_INPUT_TYPE character_input_typeField;
        
        private READ_WRITE_TYPE read_writeField;
        
        /// <remarks/>
        public int min_length {
            get {
                return this.min_lengthField;
            }
            set {
                this.min_lengthField = value;
            }
        }
        
        /// <remarks/>
        public int max_length {
            get {
                return this.max_lengthField;
            }
            set {
                this.max_lengthField = value;
            }
        }
        
        /// <remarks/>
        public CHARACTER_INPUT_TYPE character_input_type {
            get {
                return this.character_input_typeField;
            }
            set {
                this.character_input_typeField = value;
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
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public class ON_OFF_TYPE_CAPABILITY_ENTRY {
        
        private ON_OFF_TYPE[] on_offField;
        
        private READ_WRITE_TYPE read_writeField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("on_off")]
        public ON_OFF_TYPE[] on_off {
            get {
                return this.on_offField;
            }
            set {
                this.on_offField = value;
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
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public class FINISH_JOB_SETTING_CAPABILITY_ENTRY {
        private ON_OFF_TYPE_CAPABILITY_ENTRY sortField;
        
        private ON_OFF_TYPE_CAPABILITY_ENTRY offsetField;
        
        /// <remarks/>
        public ON_OFF_TYPE_CAPABILITY_ENTRY sort {
            get {
                return this.sortField;
            }
            set {
                this.sortField = value;
            }
        }
        
        /// <remarks/>
        public ON_OFF_TYPE_CAPABILITY_ENTRY offset {
            get {
                return this.offsetField;
            }
            set {
                this.offsetField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public class ID_CARD_COPY_ORIGINAL_SIZE_TYPE_CAPABILITY_ENTRY {
        
        private ID_CARD_COPY_ORIGINAL_SIZE_TYPE[] id_card_copy_original_sizeField;
        
        private READ_WRITE_TYPE read_writeField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("id_card_copy_original_size")]
        public ID_CARD_COPY_ORIGINAL_SIZE_TYPE[] id_card_copy_original_size {
            get {
                return this.id_card_copy_original_sizeField;
            }
            set {
                this.id_card_copy_original_sizeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute]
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
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public class ID_CARD_COPY_LAYOUT_TYPE_CAPABILITY_ENTRY {
        
        private ID_CARD_COPY_LAYOUT_TYPE[] id_card_copy_layoutField;
        
        private READ_WRITE_TYPE read_writeField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("id_card_copy_layout")]
        public ID_CARD_COPY_LAYOUT_TYPE[] id_card_copy_layout {
            get {
                return this.id_card_copy_layoutField;
            }
            set {
                this.id_card_copy_layoutField = value;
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
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public class PAGE_INSERT_FEEDER_TYPE_CAPABILITY_ENTRY {
        
        private PAGE_INSERT_FEEDER_TYPE[] page_insert_feederField;
        
        private READ_WRITE_TYPE read_writeField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("page_insert_feeder")]
        public PAGE_INSERT_FEEDER_TYPE[] page_insert_feeder {
            get {
                return this.page_insert_feederField;
            }
            set {
                this.page_insert_feederField = value;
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
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public class TABLE_COPY_MODE_TYPE_CAPABILITY_ENTRY {
        
        private TABLE_COPY_MODE_TYPE[] table_copy_modeField;
        
        private READ_WRITE_TYPE read_writeField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("table_copy_mode")]
        public TABLE_COPY_MODE_TYPE[] table_copy_mode {
            get {
                return this.table_copy_modeField;
            }
            set {
                this.table_copy_modeField = value;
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
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public class DOCUMENT_PROCESSOR_COPY_MODE_TYPE_CAPABILITY_ENTRY {
        
        private DOCUMENT_PROCESSOR_COPY_MODE_TYPE[] document_processor_copy_modeField;
        
        private READ_WRITE_TYPE read_writeField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("document_processor_copy_mode")]
        public DOCUMENT_PROCESSOR_COPY_MODE_TYPE[] document_processor_copy_mode {
            get {
                return this.document_processor_copy_modeField;
            }
            set {
                this.document_processor_copy_modeField = value;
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
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public class AUTO_ORIENTATION_ACTION_TYPE_CAPABILITY_ENTRY {
        
        private AUTO_ORIENTATION_ACTION_TYPE[] auto_orientation_actionField;
        
        private READ_WRITE_TYPE read_writeField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("auto_orientation_action")]
        public AUTO_ORIENTATION_ACTION_TYPE[] auto_orientation_action {
            get {
                return this.auto_orientation_actionField;
            }
            set {
                this.auto_orientation_actionField = value;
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
