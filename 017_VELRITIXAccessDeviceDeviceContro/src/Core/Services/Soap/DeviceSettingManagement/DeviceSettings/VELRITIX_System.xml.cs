namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.printervendor.example/ws/wsdl/setting/device_setting")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PRINTER_SYSTEM_ENTRY {
        private int form_feed_timeoutField;

        private bool form_feed_timeoutFieldSpecified;

        private PRINT_AREA_ADJUSTMENT_ENTRY print_area_adjustmentField;

        private JOB_RETENTION_BOX_ENTRY job_retention_boxField;

        private ON_OFF_TYPE prescribe_reset_settingField;

        private bool prescribe_reset_settingFieldSpecified;

        private ON_OFF_TYPE banner_print_check_display_settingField;

        private bool banner_print_check_display_settingFieldSpecified;

        private ON_OFF_TYPE remote_print_restrictionField;

        private bool remote_print_restrictionFieldSpecified;

        private APL_FILTER_ENTRY apl_filterField;

        private APL_FILTER_CONVERSION_STRING_ENTRY apl_filter_conversion_stringField;

        private ON_OFF_TYPE direct_print_from_webField;

        private bool direct_print_from_webFieldSpecified;

        private IPP_PIN_PRINT_SETTING_ENTRY ipp_pin_print_settingField;

        private ICC_PROFILE_SETTING_ENTRY icc_profile_settingField;

        public int form_feed_timeout {
            get {
                return this.form_feed_timeoutField;
            }
            set {
                this.form_feed_timeoutField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool form_feed_timeoutSpecified {
            get {
                return this.form_feed_timeoutFieldSpecified;
            }
            set {
                this.form_feed_timeoutFieldSpecified = value;
            }
        }

        public PRINT_AREA_ADJUSTMENT_ENTRY print_area_adjustment {
            get {
                return this.print_area_adjustmentField;
            }
            set {
                this.print_area_adjustmentField = value;
            }
        }

        public JOB_RETENTION_BOX_ENTRY job_retention_box {
            get {
                return this.job_retention_boxField;
            }
            set {
                this.job_retention_boxField = value;
            }
        }

        public ON_OFF_TYPE prescribe_reset_setting {
            get {
                return this.prescribe_reset_settingField;
            }
            set {
                this.prescribe_reset_settingField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool prescribe_reset_settingSpecified {
            get {
                return this.prescribe_reset_settingFieldSpecified;
            }
            set {
                this.prescribe_reset_settingFieldSpecified = value;
            }
        }

        public ON_OFF_TYPE banner_print_check_display_setting {
            get {
                return this.banner_print_check_display_settingField;
            }
            set {
                this.banner_print_check_display_settingField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool banner_print_check_display_settingSpecified {
            get {
                return this.banner_print_check_display_settingFieldSpecified;
            }
            set {
                this.banner_print_check_display_settingFieldSpecified = value;
            }
        }

        public ON_OFF_TYPE remote_print_restriction {
            get {
                return this.remote_print_restrictionField;
            }
            set {
                this.remote_print_restrictionField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool remote_print_restrictionSpecified {
            get {
                return this.remote_print_restrictionFieldSpecified;
            }
            set {
                this.remote_print_restrictionFieldSpecified = value;
            }
        }

        public APL_FILTER_ENTRY apl_filter {
            get {
                return this.apl_filterField;
            }
            set {
                this.apl_filterField = value;
            }
        }

        public APL_FILTER_CONVERSION_STRING_ENTRY apl_filter_conversion_string {
            get {
                return this.apl_filter_conversion_stringField;
            }
            set {
                this.apl_filter_conversion_stringField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute()]
        public ON_OFF_TYPE direct_print_from_web {
            get {
                return this.direct_print_from_webField;
            }
            set {
                this.direct_print_from_webField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool direct_print_from_webSpecified {
            get {
                return this.direct_print_from_webFieldSpecified;
            }
            set {
                this.direct_print_from_webFieldSpecified = value;
            }
        }

        public IPP_PIN_PRINT_SETTING_ENTRY ipp_pin_print_setting {
            get {
                return this.ipp_pin_print_settingField;
            }
            set {
                this.ipp_pin_print_settingField = value;
            }
        }

        public ICC_PROFILE_SETTING_ENTRY icc_profile_setting {
            get {
                return this.icc_profile_settingField;
            }
            set {
                this.icc_profile_settingField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.printervendor.example/ws/wsdl/setting/device_setting")]
    public class GRAY_COMPENSATION_SETTING_ENTRY {
        private ON_OFF_TYPE rasterField;

        private bool rasterFieldSpecified;

        private ON_OFF_TYPE vectorField;

        private bool vectorFieldSpecified;

        private ON_OFF_TYPE textField;

        private bool textFieldSpecified;

        public ON_OFF_TYPE raster {
            get {
                return this.rasterField;
            }
            set {
                this.rasterField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool rasterSpecified {
            get {
                return this.rasterFieldSpecified;
            }
            set {
                this.rasterFieldSpecified = value;
            }
        }

        public ON_OFF_TYPE vector {
            get {
                return this.vectorField;
            }
            set {
                this.vectorField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool vectorSpecified {
            get {
                return this.vectorFieldSpecified;
            }
            set {
                this.vectorFieldSpecified = value;
            }
        }

        public ON_OFF_TYPE text {
            get {
                return this.textField;
            }
            set {
                this.textField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool textSpecified {
            get {
                return this.textFieldSpecified;
            }
            set {
                this.textFieldSpecified = value;
            }
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.printervendor.example/ws/wsdl/setting/device_setting")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ENCRYPTION_ALGORITHM_TYPE_CAPABILITY_ENTRY {
        private ENCRYPTION_ALGORITHM_TYPE[] encryption_algorithmField;

        private READ_WRITE_TYPE read_writeField;

        [System.Xml.Serialization.XmlElementAttribute("encryption_algorithm")]
        public ENCRYPTION_ALGORITHM_TYPE[] encryption_algorithm {
            get {
                return this.encryption_algorithmField;
            }
            set {
                this.encryption_algorithmField = value;
            }
        }

        public READ_WRITE_TYPE read_write {
            get {
                return this.read_writeField;
            }
            set {
                this.read_writeField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.printervendor.example/ws/wsdl/setting/device_setting")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class SIGN_CERTIFICATION_TYPE_CAPABILITY_ENTRY {
        private SIGN_CERTIFICATION_TYPE[] sign_certificationField;

        private READ_WRITE_TYPE read_writeField;

        [System.Xml.Serialization.XmlElementAttribute("sign_certification")]
        public SIGN_CERTIFICATION_TYPE[] sign_certification {
            get {
                return this.sign_certificationField;
            }
            set {
                this.sign_certificationField = value;
            }
        }

        public READ_WRITE_TYPE read_write {
            get {
                return this.read_writeField;
            }
            set {
                this.read_writeField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.printervendor.example/ws/wsdl/setting/device_setting")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class DIGITAL_SIGNATURE_HASH_TYPE_CAPABILITY_ENTRY {
        private DIGITAL_SIGNATURE_HASH_TYPE[] digital_signature_hashField;

        private READ_WRITE_TYPE read_writeField;

        [System.Xml.Serialization.XmlElementAttribute("digital_signature_hash")]
        public DIGITAL_SIGNATURE_HASH_TYPE[] digital_signature_hash {
            get {
                return this.digital_signature_hashField;
            }
            set {
                this.digital_signature_hashField = value;
            }
        }

        public READ_WRITE_TYPE read_write {
            get {
                return this.read_writeField;
            }
            set {
                this.read_writeField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.printervendor.example/ws/wsdl/setting/device_setting")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class DIGITAL_SIGNATURE_TYPE_CAPABILITY_ENTRY {
        private DIGITAL_SIGNATURE_TYPE[] digital_signatureField;

        private READ_WRITE_TYPE read_writeField;

        [System.Xml.Serialization.XmlElementAttribute("digital_signature")]
        public DIGITAL_SIGNATURE_TYPE[] digital_signature {
            get {
                return this.digital_signatureField;
            }
            set {
                this.digital_signatureField = value;
            }
        }

        public READ_WRITE_TYPE read_write {
            get {
                return this.read_writeField;
            }
            set {
                this.read_writeField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.printervendor.example/ws/wsdl/setting/device_setting")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class REVOCATION_TYPE_CAPABILITY_ENTRY {
        private REVOCATION_TYPE[] revocationField;

        private READ_WRITE_TYPE read_writeField;

        [System.Xml.Serialization.XmlElementAttribute("revocation")]
        public REVOCATION_TYPE[] revocation {
            get {
                return this.revocationField;
            }
            set {
                this.revocationField = value;
            }
        }

        public READ_WRITE_TYPE read_write {
            get {
                return this.read_writeField;
            }
            set {
                this.read_writeField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.printervendor.example/ws/wsdl/setting/device_setting")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class CERTIFICATE_SIGNATURE_HASH_TYPE_CAPABILITY_ENTRY {
        private CERTIFICATE_SIGNATURE_HASH_TYPE[] certificate_signature_hashField;

        private READ_WRITE_TYPE read_writeField;

        private int max_occurrenceField;

        [System.Xml.Serialization.XmlElementAttribute("certificate_signature_hash")]
        public CERTIFICATE_SIGNATURE_HASH_TYPE[] certificate_signature_hash {
            get {
                return this.certificate_signature_hashField;
            }
            set {
                this.certificate_signature_hashField = value;
            }
        }

        public READ_WRITE_TYPE read_write {
            get {
                return this.read_writeField;
            }
            set {
                this.read_writeField = value;
            }
        }

        public int max_occurrence {
            get {
                return this.max_occurrenceField;
            }
            set {
                this.max_occurrenceField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.printervendor.example/ws/wsdl/setting/device_setting")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class UNIVERSAL_PRINT_PREFERENCE_SETTING_CAPABILITY_ENTRY {
        private SERVER_CERTIFICATE_VALIDATION_SETTING_CAPABILITY_ENTRY certificate_validation_settingField;

        public SERVER_CERTIFICATE_VALIDATION_SETTING_CAPABILITY_ENTRY certificate_validation_setting {
            get {
                return this.certificate_validation_settingField;
            }
            set {
                this.certificate_validation_settingField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.printervendor.example/ws/wsdl/setting/device_setting")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class UNIVERSAL_PRINT_CAPABILITY_ENTRY {
        private UNIVERSAL_PRINT_PREFERENCE_SETTING_CAPABILITY_ENTRY universal_print_preference_settingField;

        public UNIVERSAL_PRINT_PREFERENCE_SETTING_CAPABILITY_ENTRY universal_print_preference_setting {
            get {
                return this.universal_print_preference_settingField;
            }
            set {
                this.universal_print_preference_settingField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.printervendor.example/ws/wsdl/setting/device_setting")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class SERVER_CERTIFICATE_VALIDATION_SETTING_CAPABILITY_ENTRY {
        private REVOCATION_TYPE_CAPABILITY_ENTRY user_revocation_modeField;

        private int max_occurrenceField;

        public REVOCATION_TYPE_CAPABILITY_ENTRY user_revocation_mode {
            get {
                return this.user_revocation_modeField;
            }
            set {
                this.user_revocation_modeField = value;
            }
        }

        public int max_occurrence {
            get {
                return this.max_occurrenceField;
            }
            set {
                this.max_occurrenceField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.printervendor.example/ws/wsdl/setting/device_setting")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class USER_CERTIFICATION_TYPE_CAPABILITY_ENTRY {
        private USER_CERTIFICATION_TYPE[] user_certificationField;

        private READ_WRITE_TYPE read_writeField;

        [System.Xml.Serialization.XmlElementAttribute("user_certification")]
        public USER_CERTIFICATION_TYPE[] user_certification {
            get {
                return this.user_certificationField;
            }
            set {
                this.user_certificationField = value;
            }
        }

        public READ_WRITE_TYPE read_write {
            get {
                return this.read_writeField;
            }
            set {
                this.read_writeField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.printervendor.example/ws/wsdl/setting/device_setting")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class S_MIME_ENTRY {
        private ON_OFF_TYPE s_mime_modeField;

        private bool s_mime_modeFieldSpecified;

        private ENCRYPTION_ALGORITHM_TYPE encrypt_algorithm_modeField;

        private bool encrypt_algorithm_modeFieldSpecified;

        private DIGITAL_SIGNATURE_TYPE digital_signatureField;

        private bool digital_signatureFieldSpecified;

        private DIGITAL_SIGNATURE_HASH_TYPE digital_signature_modeField;

        private bool digital_signature_modeFieldSpecified;

        private SIGN_CERTIFICATION_TYPE signed_certificate_verificationField;

        private bool signed_certificate_verificationFieldSpecified;

        private REVOCATION_TYPE signed_revocation_modeField;

        private bool signed_revocation_modeFieldSpecified;

        private CERTIFICATE_SIGNATURE_HASH_TYPE[] certificate_signature_modeField;

        private USER_CERTIFICATION_TYPE user_certificate_verificationField;

        private bool user_certificate_verificationFieldSpecified;

        private REVOCATION_TYPE user_revocation_modeField;

        private bool user_revocation_modeFieldSpecified;

        public ON_OFF_TYPE s_mime_mode {
            get {
                return this.s_mime_modeField;
            }
            set {
                this.s_mime_modeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool s_mime_modeSpecified {
            get {
                return this.s_mime_modeFieldSpecified;
            }
            set {
                this.s_mime_modeFieldSpecified = value;
            }
        }

        public ENCRYPTION_ALGORITHM_TYPE encrypt_algorithm_mode {
            get {
                return this.encrypt_algorithm_modeField;
            }
            set {
                this.encrypt_algorithm_modeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool encrypt_algorithm_modeSpecified {
            get {
                return this.encrypt_algorithm_modeFieldSpecified;
            }
            set {
                this.encrypt_algorithm_modeFieldSpecified = value;
            }
        }

        public DIGITAL_SIGNATURE_TYPE digital_signature {
            get {
                return this.digital_signatureField;
            }
            set {
                this.digital_signatureField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool digital_signatureSpecified {
            get {
                return this.digital_signatureFieldSpecified;
            }
            set {
                this.digital_signatureFieldSpecified = value;
            }
        }

        public DIGITAL_SIGNATURE_HASH_TYPE digital_signature_mode {
            get {
                return this.digital_signature_modeField;
            }
            set {
                this.digital_signature_modeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool digital_signature_modeSpecified {
            get {
                return this.digital_signature_modeFieldSpecified;
            }
            set {
                this.digital_signature_modeFieldSpecified = value;
            }
        }

        public SIGN_CERTIFICATION_TYPE signed_certificate_verification {
            get {
                return this.signed_certificate_verificationField;
            }
            set {
                this.signed_certificate_verificationField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool signed_certificate_verificationSpecified {
            get {
                return this.signed_certificate_verificationFieldSpecified;
            }
            set {
                this.signed_certificate_verificationFieldSpecified = value;
            }
        }

        public REVOCATION_TYPE signed_revocation_mode {
            get {
                return this.signed_revocation_modeField;
            }
            set {
                this.signed_revocation_modeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool signed_revocation_modeSpecified {
            get {
                return this.signed_revocation_modeFieldSpecified;
            }
            set {
                this.signed_revocation_modeFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("certificate_signature_mode")]
        public CERTIFICATE_SIGNATURE_HASH_TYPE[] certificate_signature_mode {
            get {
                return this.certificate_signature_modeField;
            }
            set {
                this.certificate_signature_modeField = value;
            }
        }

        public USER_CERTIFICATION_TYPE user_certificate_verification {
            get {
                return this.user_certificate_verificationField;
            }
            set {
                this.user_certificate_verificationField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool user_certificate_verificationSpecified {
            get {
                return this.user_certificate_verificationFieldSpecified;
            }
            set {
                this.user_certificate_verificationFieldSpecified = value;
            }
        }

        public REVOCATION_TYPE user_revocation_mode {
            get {
                return this.user_revocation_modeField;
            }
            set {
                this.user_revocation_modeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool user_revocation_modeSpecified {
            get {
                return this.user_revocation_modeFieldSpecified;
            }
            set {
                this.user_revocation_modeFieldSpecified = value;
            }
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.printervendor.example/ws/wsdl/setting/device_setting")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class S_MIME_CAPABILITY_ENTRY {
        private ON_OFF_TYPE_CAPABILITY_ENTRY s_mime_modeField;

        private ENCRYPTION_ALGORITHM_TYPE_CAPABILITY_ENTRY encrypt_algorithm_modeField;

        private DIGITAL_SIGNATURE_TYPE_CAPABILITY_ENTRY digital_signatureField;

        private DIGITAL_SIGNATURE_HASH_TYPE_CAPABILITY_ENTRY digital_signature_modeField;

        private SIGN_CERTIFICATION_TYPE_CAPABILITY_ENTRY signed_certificate_verificationField;

        private REVOCATION_TYPE_CAPABILITY_ENTRY signed_revocation_modeField;

        private CERTIFICATE_SIGNATURE_HASH_TYPE_CAPABILITY_ENTRY certificate_signature_modeField;

        private USER_CERTIFICATION_TYPE_CAPABILITY_ENTRY user_certificate_verificationField;

        private REVOCATION_TYPE_CAPABILITY_ENTRY user_revocation_modeField;

        public ON_OFF_TYPE_CAPABILITY_ENTRY s_mime_mode {
            get {
                return this.s_mime_modeField;
            }
            set {
                this.s_mime_modeField = value;
            }
        }

        public ENCRYPTION_ALGORITHM_TYPE_CAPABILITY_ENTRY encrypt_algorithm_mode {
            get {
                return this.encrypt_algorithm_modeField;
            }
            set {
                this.encrypt_algorithm_modeField = value;
            }
        }

        public DIGITAL_SIGNATURE_TYPE_CAPABILITY_ENTRY digital_signature {
            get {
                return this.digital_signatureField;
            }
            set {
                this.digital_signatureField = value;
            }
        }

        public DIGITAL_SIGNATURE_HASH_TYPE_CAPABILITY_ENTRY digital_signature_mode {
            get {
                return this.digital_signature_modeField;
            }
            set {
                this.digital_signature_modeField = value;
            }
        }

        public SIGN_CERTIFICATION_TYPE_CAPABILITY_ENTRY signed_certificate_verification {
            get {
                return this.signed_certificate_verificationField;
            }
            set {
                this.signed_certificate_verificationField = value;
            }
        }

        public REVOCATION_TYPE_CAPABILITY_ENTRY signed_revocation_mode {
            get {
                return this.signed_revocation_modeField;
            }
            set {
                this.signed_revocation_modeField = value;
            }
        }

        public CERTIFICATE_SIGNATURE_HASH_TYPE_CAPABILITY_ENTRY certificate_signature_mode {
            get {
                return this.certificate_signature_modeField;
            }
            set {
                this.certificate_signature_modeField = value;
            }
        }

        public USER_CERTIFICATION_TYPE_CAPABILITY_ENTRY user_certificate_verification {
            get {
                return this.user_certificate_verificationField;
            }
            set {
                this.user_certificate_verificationField = value;
            }
        }

        public REVOCATION_TYPE_CAPABILITY_ENTRY user_revocation_mode {
            get {
                return this.user_revocation_modeField;
            }
            set {
                this.user_revocation_modeField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.printervendor.example/ws/wsdl/setting/device_setting")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ENHANCED_RFB_SSL_CAPABILITY_ENTRY {
        private ON_OFF_TYPE_CAPABILITY_ENTRY protocol_modeField;

        private VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY port_numberField;

        private AVAILABLE_NETWORK_TYPE_CAPABILITY_ENTRY available_networkField;

        public ON_OFF_TYPE_CAPABILITY_ENTRY protocol_mode {
            get {
                return this.protocol_modeField;
            }
            set {
                this.protocol_modeField = value;
            }
        }

        public VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY port_number {
            get {
                return this.port_numberField;
            }
            set {
                this.port_numberField = value;
            }
        }

        public AVAILABLE_NETWORK_TYPE_CAPABILITY_ENTRY available_network {
            get {
                return this.available_networkField;
            }
            set {
                this.available_networkField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.printervendor.example/ws/wsdl/setting/device_setting")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class AVAILABLE_NETWORK_TYPE_CAPABILITY_ENTRY {
        private string[] available_networkField;

        private string read_writeField;

        private int max_occurrenceField;

        [System.Xml.Serialization.XmlElementAttribute("available_network")]
        public string[] available_network {
            get {
                return this.available_networkField;
            }
            set {
                this.available_networkField = value;
            }
        }

        public string read_write {
            get {
                return this.read_writeField;
            }
            set {
                this.read_writeField = value;
            }
        }

        public int max_occurrence {
            get {
                return this.max_occurrenceField;
            }
            set {
                this.max_occurrenceField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.printervendor.example/ws/wsdl/setting/device_setting")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class RFB_CAPABILITY_ENTRY {
        private ON_OFF_TYPE_CAPABILITY_ENTRY protocol_modeField;

        private VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY port_numberField;

        private AVAILABLE_NETWORK_TYPE_CAPABILITY_ENTRY available_networkField;

        public ON_OFF_TYPE_CAPABILITY_ENTRY protocol_mode {
            get {
                return this.protocol_modeField;
            }
            set {
                this.protocol_modeField = value;
            }
        }

        public VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY port_number {
            get {
                return this.port_numberField;
            }
            set {
                this.port_numberField = value;
            }
        }

        public AVAILABLE_NETWORK_TYPE_CAPABILITY_ENTRY available_network {
            get {
                return this.available_networkField;
            }
            set {
                this.available_networkField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.printervendor.example/ws/wsdl/setting/device_setting")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class RFB_SSL_CAPABILITY_ENTRY {
        private ON_OFF_TYPE_CAPABILITY_ENTRY protocol_modeField;

        private VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY port_numberField;

        private AVAILABLE_NETWORK_TYPE_CAPABILITY_ENTRY available_networkField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ON_OFF_TYPE_CAPABILITY_ENTRY protocol_mode {
            get {
                return this.protocol_modeField;
            }
            set {
                this.protocol_modeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY port_number {
            get {
                return this.port_numberField;
            }
            set {
                this.port_numberField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public AVAILABLE_NETWORK_TYPE_CAPABILITY_ENTRY available_network {
            get {
                return this.available_networkField;
            }
            set {
                this.available_networkField = value;
            }
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.printervendor.example/ws/wsdl/setting/device_setting")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class COLOR_PRINT_ENTRY {
        private PRINTER_COLOR_MODE_TYPE color_modeField;

        private bool color_modeFieldSpecified;

        public PRINTER_COLOR_MODE_TYPE color_mode {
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
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.printervendor.example/ws/wsdl/setting/device_setting")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PAPER_ENTRY {
        private DUPLEX_PRINT_TYPE duplex_printField;

        private bool duplex_printFieldSpecified;

        private ON_OFF_TYPE override_a4_letterField;

        private bool override_a4_letterFieldSpecified;

        public DUPLEX_PRINT_TYPE duplex_print {
            get {
                return this.duplex_printField;
            }
            set {
                this.duplex_printField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool duplex_printSpecified {
            get {
                return this.duplex_printFieldSpecified;
            }
            set {
                this.duplex_printFieldSpecified = value;
            }
        }

        public ON_OFF_TYPE override_a4_letter {
            get {
                return this.override_a4_letterField;
            }
            set {
                this.override_a4_letterField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool override_a4_letterSpecified {
            get {
                return this.override_a4_letterFieldSpecified;
            }
            set {
                this.override_a4_letterFieldSpecified = value;
            }
        }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.printervendor.example/ws/wsdl/setting/device_setting")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PRINT_QUALITY_ENTRY {
        private TONE_TYPE toneField;

        private bool toneFieldSpecified;

        private ON_OFF_TYPE kirField;

        private bool kirFieldSpecified;

        private PRINTER_RESOLUTION_TYPE resolutionField;

        private bool resolutionFieldSpecified;

        private ON_OFF_TYPE gloss_modeField;

        private bool gloss_modeFieldSpecified;

        private ECOPRINT_ENTRY ecoprintField;

        private PRINTER_RESOLUTION_CONVERSION_TYPE printer_resolution_conversionField;

        private bool printer_resolution_conversionFieldSpecified;

        public TONE_TYPE tone {
            get {
                return this.toneField;
            }
            set {
                this.toneField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool toneSpecified {
            get {
                return this.toneFieldSpecified;
            }
            set {
                this.toneFieldSpecified = value;
            }
        }

        public ON_OFF_TYPE kir {
            get {
                return this.kirField;
            }
            set {
                this.kirField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool kirSpecified {
            get {
                return this.kirFieldSpecified;
            }
            set {
                this.kirFieldSpecified = value;
            }
        }

        public PRINTER_RESOLUTION_TYPE resolution {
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

        public ON_OFF_TYPE gloss_mode {
            get {
                return this.gloss_modeField;
            }
            set {
                this.gloss_modeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool gloss_modeSpecified {
            get {
                return this.gloss_modeFieldSpecified;
            }
            set {
                this.gloss_modeFieldSpecified = value;
            }
        }

        public ECOPRINT_ENTRY ecoprint {
            get {
                return this.ecoprintField;
            }
            set {
                this.ecoprintField = value;
            }
        }

        public PRINTER_RESOLUTION_CONVERSION_TYPE printer_resolution_conversion {
            get {
                return this.printer_resolution_conversionField;
            }
            set {
                this.printer_resolution_conversionField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool printer_resolution_conversionSpecified {
            get {
                return this.printer_resolution_conversionFieldSpecified;
            }
            set {
                this.printer_resolution_conversionFieldSpecified = value;
            }
        }
    }
}
