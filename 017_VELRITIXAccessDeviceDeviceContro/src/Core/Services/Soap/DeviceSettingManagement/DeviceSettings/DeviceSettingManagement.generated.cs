using System.Xml.Serialization;

namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
public class SERVER_CERTIFICATE_VALIDATION_SETTING_ENTRY {
    
    private CERTIFICATE_SIGNATURE_HASH_TYPE[] certificate_signingField;
    
    private SERVER_CERTIFICATION_TYPE certificate_verificationField;
    
    private bool certificate_verificationFieldSpecified;
    
    private REVOCATION_TYPE user_revocation_modeField;
    
    private bool user_revocation_modeFieldSpecified;
    
    [System.Xml.Serialization.XmlElementAttribute("certificate_signing", Order=0)]
    public CERTIFICATE_SIGNATURE_HASH_TYPE[] certificate_signing {
        get {
            return this.certificate_signingField;
        }
        set {
            this.certificate_signingField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Order=1)]
    public SERVER_CERTIFICATION_TYPE certificate_verification {
        get {
            return this.certificate_verificationField;
        }
        set {
            this.certificate_verificationField = value;
        }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool certificate_verificationSpecified {
        get {
            return this.certificate_verificationFieldSpecified;
        }
        set {
            this.certificate_verificationFieldSpecified = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Order=2)]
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

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
public class UNIVERSAL_PRINT_ENTRY {
    
    private string printer_nameField;
    
    private UNIVERSAL_PRINT_PREFERENCE_SETTING_ENTRY universal_print_preference_settingField;
    
    [System.Xml.Serialization.XmlElementAttribute()]
    public string printer_name {
        get {
            return this.printer_nameField;
        }
        set {
            this.printer_nameField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute()]
    public UNIVERSAL_PRINT_PREFERENCE_SETTING_ENTRY universal_print_preference_setting {
        get {
            return this.universal_print_preference_settingField;
        }
        set {
            this.universal_print_preference_settingField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
public class DORDALIX_ENTRY {
    
    private DORDALIX_PROTOCOL_TYPE dordalix_communication_protocolField;
    
    private bool dordalix_communication_protocolFieldSpecified;
    
    public DORDALIX_PROTOCOL_TYPE dordalix_communication_protocol {
        get {
            return this.dordalix_communication_protocolField;
        }
        set {
            this.dordalix_communication_protocolField = value;
        }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool dordalix_communication_protocolSpecified {
        get {
            return this.dordalix_communication_protocolFieldSpecified;
        }
        set {
            this.dordalix_communication_protocolFieldSpecified = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
public class O_AUTH2_EXCHANGE_ONLINE_RECEPTION_SETTING_ENTRY {
    
    private ON_OFF_TYPE http_certificate_validation_modeField;
    
    private bool http_certificate_validation_modeFieldSpecified;
    
    private SERVER_CERTIFICATE_VALIDATION_SETTING_ENTRY certificate_validation_settingField;
    
    [System.Xml.Serialization.XmlElementAttribute(Order=0)]
    public ON_OFF_TYPE http_certificate_validation_mode {
        get {
            return this.http_certificate_validation_modeField;
        }
        set {
            this.http_certificate_validation_modeField = value;
        }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool http_certificate_validation_modeSpecified {
        get {
            return this.http_certificate_validation_modeFieldSpecified;
        }
        set {
            this.http_certificate_validation_modeFieldSpecified = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Order=1)]
    public SERVER_CERTIFICATE_VALIDATION_SETTING_ENTRY certificate_validation_setting {
        get {
            return this.certificate_validation_settingField;
        }
        set {
            this.certificate_validation_settingField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
public class O_AUTH2_ENTRY {
    
    private O_AUTH2_PREFERENCE_SETTING_ENTRY o_auth2_preference_settingField;
    
    private O_AUTH2_EXCHANGE_ONLINE_RECEPTION_SETTING_ENTRY exchange_online_reception_settingField;
    
    private O_AUTH2_EXCHANGE_ONLINE_TRANSMISSION_SETTING_ENTRY exchange_online_transmission_settingField;
    
    [System.Xml.Serialization.XmlElementAttribute(Order=2)]
    public O_AUTH2_EXCHANGE_ONLINE_TRANSMISSION_SETTING_ENTRY exchange_online_transmission_setting {
        get {
            return this.exchange_online_transmission_settingField;
        }
        set {
            this.exchange_online_transmission_settingField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Order=1)]
    public O_AUTH2_EXCHANGE_ONLINE_RECEPTION_SETTING_ENTRY exchange_online_reception_setting {
        get {
            return this.exchange_online_reception_settingField;
        }
        set {
            this.exchange_online_reception_settingField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Order=0)]
    public O_AUTH2_PREFERENCE_SETTING_ENTRY o_auth2_preference_setting {
        get {
            return this.o_auth2_preference_settingField;
        }
        set {
            this.o_auth2_preference_settingField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
public class O_AUTH2_EXCHANGE_ONLINE_TRANSMISSION_SETTING_ENTRY {
    
    private SECURE_PROTOCOLS_HASH_TYPE certificate_hash_algorithmField;
    
    private bool certificate_hash_algorithmFieldSpecified;
    
    private ON_OFF_TYPE http_certificate_validation_modeField;
    
    private bool http_certificate_validation_modeFieldSpecified;
    
    private SERVER_CERTIFICATE_VALIDATION_SETTING_ENTRY certificate_validation_settingField;
    
    [System.Xml.Serialization.XmlElementAttribute(Order=0)]
    public SECURE_PROTOCOLS_HASH_TYPE certificate_hash_algorithm {
        get {
            return this.certificate_hash_algorithmField;
        }
        set {
            this.certificate_hash_algorithmField = value;
        }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool certificate_hash_algorithmSpecified {
        get {
            return this.certificate_hash_algorithmFieldSpecified;
        }
        set {
            this.certificate_hash_algorithmFieldSpecified = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Order=1)]
    public ON_OFF_TYPE http_certificate_validation_mode {
        get {
            return this.http_certificate_validation_modeField;
        }
        set {
            this.http_certificate_validation_modeField = value;
        }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool http_certificate_validation_modeSpecified {
        get {
            return this.http_certificate_validation_modeFieldSpecified;
        }
        set {
            this.http_certificate_validation_modeFieldSpecified = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Order=2)]
    public SERVER_CERTIFICATE_VALIDATION_SETTING_ENTRY certificate_validation_setting {
        get {
            return this.certificate_validation_settingField;
        }
        set {
            this.certificate_validation_settingField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
public class CLOUD_SERVICE_ENTRY {
    
    private ON_OFF_TYPE universal_print_with_user_authenticationField;
    
    private bool universal_print_with_user_authenticationFieldSpecified;
    
    public ON_OFF_TYPE universal_print_with_user_authentication {
        get {
            return this.universal_print_with_user_authenticationField;
        }
        set {
            this.universal_print_with_user_authenticationField = value;
        }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool universal_print_with_user_authenticationSpecified {
        get {
            return this.universal_print_with_user_authenticationFieldSpecified;
        }
        set {
            this.universal_print_with_user_authenticationFieldSpecified = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
public class UNIVERSAL_PRINT_PREFERENCE_SETTING_ENTRY {
    
    private string authorization_endpointField;
    
    private string registration_endpointField;
    
    private string unregistration_urlField;
    
    private ON_OFF_TYPE http_certificate_validation_modeField;
    
    private bool http_certificate_validation_modeFieldSpecified;
    
    private SERVER_CERTIFICATE_VALIDATION_SETTING_ENTRY certificate_validation_settingField;
    
    private string microsoft_graph_api_endpoint_urlField;
    
    [System.Xml.Serialization.XmlElementAttribute()]
    public string authorization_endpoint {
        get {
            return this.authorization_endpointField;
        }
        set {
            this.authorization_endpointField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute()]
    public string registration_endpoint {
        get {
            return this.registration_endpointField;
        }
        set {
            this.registration_endpointField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute()]
    public string unregistration_url {
        get {
            return this.unregistration_urlField;
        }
        set {
            this.unregistration_urlField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute()]
    public ON_OFF_TYPE http_certificate_validation_mode {
        get {
            return this.http_certificate_validation_modeField;
        }
        set {
            this.http_certificate_validation_modeField = value;
        }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool http_certificate_validation_modeSpecified {
        get {
            return this.http_certificate_validation_modeFieldSpecified;
        }
        set {
            this.http_certificate_validation_modeFieldSpecified = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute()]
    public SERVER_CERTIFICATE_VALIDATION_SETTING_ENTRY certificate_validation_setting {
        get {
            return this.certificate_validation_settingField;
        }
        set {
            this.certificate_validation_settingField = value;
        }
    }
    
    public string microsoft_graph_api_endpoint_url {
        get {
            return this.microsoft_graph_api_endpoint_urlField;
        }
        set {
            this.microsoft_graph_api_endpoint_urlField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
public class ALLOWLISTING_SETTING_ENTRY {
    
    private ON_OFF_TYPE modeField;
    
    private bool modeFieldSpecified;
    
    [System.Xml.Serialization.XmlElementAttribute()]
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
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.8.3928.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
public class SECURE_BOOT_SETTING_ENTRY {
    
    private ON_OFF_TYPE mode_fwField;
    
    private bool mode_fwFieldSpecified;
    
    [System.Xml.Serialization.XmlElementAttribute()]
    public ON_OFF_TYPE mode_fw {
        get {
            return this.mode_fwField;
        }
        set {
            this.mode_fwField = value;
        }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool mode_fwSpecified {
        get {
            return this.mode_fwFieldSpecified;
        }
        set {
            this.mode_fwFieldSpecified = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
public class SECURE_PRINT_BEHAVIOR_SETTING_ENTRY {
    
    private SECURE_PRINT_BEHAVIOR_TYPE modeField;
    
    private bool modeFieldSpecified;
    
    public SECURE_PRINT_BEHAVIOR_TYPE mode {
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
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
public class CONFIDENTIAL_DOCUMENT_DETECTION_SETTING_ENTRY {
    
    private CONFIDENTIAL_DOCUMENT_DETECTION_TYPE modeField;
    
    private bool modeFieldSpecified;
    
    private string passwordField;
    
    private DETECT_CHARACTER_KIND_ENTRY detect_character_kindField;
    
    private DISPLAY_LANGUAGE_TYPE detect_character_languageField;
    
    private bool detect_character_languageFieldSpecified;
    
    private DETECT_CHARACTER_KIND_ENTRY detect_character_kind_header_footerField;
    
    private DISPLAY_LANGUAGE_TYPE detect_character_language_header_footerField;
    
    private bool detect_character_language_header_footerFieldSpecified;
    
    private DETECT_CHARACTER_POSITON_TYPE[] detect_position_header_footerField;
    
    private REGISTER_CHARACTER_HEADER_FOOTER_ENTRY register_character_header_footerField;
    
    private REGISTERED_IMAGE_ENTRY registered_imageField;
    
    public CONFIDENTIAL_DOCUMENT_DETECTION_TYPE mode {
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
    
    public string password {
        get {
            return this.passwordField;
        }
        set {
            this.passwordField = value;
        }
    }
    
    public DETECT_CHARACTER_KIND_ENTRY detect_character_kind {
        get {
            return this.detect_character_kindField;
        }
        set {
            this.detect_character_kindField = value;
        }
    }
    
    public DISPLAY_LANGUAGE_TYPE detect_character_language {
        get {
            return this.detect_character_languageField;
        }
        set {
            this.detect_character_languageField = value;
        }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool detect_character_languageSpecified {
        get {
            return this.detect_character_languageFieldSpecified;
        }
        set {
            this.detect_character_languageFieldSpecified = value;
        }
    }
    
    public DETECT_CHARACTER_KIND_ENTRY detect_character_kind_header_footer {
        get {
            return this.detect_character_kind_header_footerField;
        }
        set {
            this.detect_character_kind_header_footerField = value;
        }
    }
    
    public DISPLAY_LANGUAGE_TYPE detect_character_language_header_footer {
        get {
            return this.detect_character_language_header_footerField;
        }
        set {
            this.detect_character_language_header_footerField = value;
        }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool detect_character_language_header_footerSpecified {
        get {
            return this.detect_character_language_header_footerFieldSpecified;
        }
        set {
            this.detect_character_language_header_footerFieldSpecified = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("detect_position_header_footer")]
    public DETECT_CHARACTER_POSITON_TYPE[] detect_position_header_footer {
        get {
            return this.detect_position_header_footerField;
        }
        set {
            this.detect_position_header_footerField = value;
        }
    }
    
    public REGISTER_CHARACTER_HEADER_FOOTER_ENTRY register_character_header_footer {
        get {
            return this.register_character_header_footerField;
        }
        set {
            this.register_character_header_footerField = value;
        }
    }
    
    public REGISTERED_IMAGE_ENTRY registered_image {
        get {
            return this.registered_imageField;
        }
        set {
            this.registered_imageField = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
public class REGISTERED_IMAGE_ENTRY {
    
    private string name_1Field;
    
    private string name_2Field;
    
    private string name_3Field;
    
    private string name_4Field;
    
    private string name_5Field;
    
    [System.Xml.Serialization.XmlElementAttribute(Order=0)]
    public string name_1 {
        get {
            return this.name_1Field;
        }
        set {
            this.name_1Field = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Order=1)]
    public string name_2 {
        get {
            return this.name_2Field;
        }
        set {
            this.name_2Field = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Order=2)]
    public string name_3 {
        get {
            return this.name_3Field;
        }
        set {
            this.name_3Field = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Order=3)]
    public string name_4 {
        get {
            return this.name_4Field;
        }
        set {
            this.name_4Field = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute(Order=4)]
    public string name_5 {
        get {
            return this.name_5Field;
        }
        set {
            this.name_5Field = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
public class REGISTER_CHARACTER_HEADER_FOOTER_ENTRY {
    
    private string character_1Field;
    
    private string character_2Field;
    
    private string character_3Field;
    
    private string character_4Field;
    
    private string character_5Field;
    
    public string character_1 {
        get {
            return this.character_1Field;
        }
        set {
            this.character_1Field = value;
        }
    }
    
    public string character_2 {
        get {
            return this.character_2Field;
        }
        set {
            this.character_2Field = value;
        }
    }
    
    public string character_3 {
        get {
            return this.character_3Field;
        }
        set {
            this.character_3Field = value;
        }
    }
    
    public string character_4 {
        get {
            return this.character_4Field;
        }
        set {
            this.character_4Field = value;
        }
    }
    
    public string character_5 {
        get {
            return this.character_5Field;
        }
        set {
            this.character_5Field = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
public class DETECT_CHARACTER_SETTING_ENTRY {
    
    private ON_OFF_TYPE modeField;
    
    private DETECTION_SENSITIVITY_LEVEL_TYPE sensitivityField;
    
    private bool sensitivityFieldSpecified;
    
    public ON_OFF_TYPE mode {
        get {
            return this.modeField;
        }
        set {
            this.modeField = value;
        }
    }
    
    public DETECTION_SENSITIVITY_LEVEL_TYPE sensitivity {
        get {
            return this.sensitivityField;
        }
        set {
            this.sensitivityField = value;
        }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool sensitivitySpecified {
        get {
            return this.sensitivityFieldSpecified;
        }
        set {
            this.sensitivityFieldSpecified = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
public class DETECT_CHARACTER_KIND_ENTRY {
    
    private DETECT_CHARACTER_SETTING_ENTRY string1Field;
    
    private DETECT_CHARACTER_SETTING_ENTRY string2Field;
    
    private DETECT_CHARACTER_SETTING_ENTRY string3Field;
    
    private DETECT_CHARACTER_SETTING_ENTRY string4Field;
    
    private DETECT_CHARACTER_SETTING_ENTRY string5Field;
    
    private DETECT_CHARACTER_SETTING_ENTRY string6Field;
    
    private DETECT_CHARACTER_SETTING_ENTRY string7Field;
    
    private DETECT_CHARACTER_SETTING_ENTRY string8Field;
    
    private DETECT_CHARACTER_SETTING_ENTRY string9Field;
    
    private DETECT_CHARACTER_SETTING_ENTRY string10Field;
    
    private DETECT_CHARACTER_SETTING_ENTRY string11Field;
    
    private DETECT_CHARACTER_SETTING_ENTRY string12Field;
    
    private DETECT_CHARACTER_SETTING_ENTRY string13Field;
    
    private DETECT_CHARACTER_SETTING_ENTRY string14Field;
    
    private DETECT_CHARACTER_SETTING_ENTRY string15Field;
    
    private DETECT_CHARACTER_SETTING_ENTRY string16Field;
    
    private DETECT_CHARACTER_SETTING_ENTRY string_ocr1Field;
    
    private DETECT_CHARACTER_SETTING_ENTRY string_ocr2Field;
    
    private DETECT_CHARACTER_SETTING_ENTRY string_ocr3Field;
    
    private DETECT_CHARACTER_SETTING_ENTRY string_ocr4Field;
    
    private DETECT_CHARACTER_SETTING_ENTRY string_ocr5Field;
    
    private DETECT_CHARACTER_SETTING_ENTRY string_ai1Field;
    
    private DETECT_CHARACTER_SETTING_ENTRY string_ai2Field;
    
    private DETECT_CHARACTER_SETTING_ENTRY string_ai3Field;
    
    private DETECT_CHARACTER_SETTING_ENTRY string_ai4Field;
    
    private DETECT_CHARACTER_SETTING_ENTRY string_ai5Field;
    
    public DETECT_CHARACTER_SETTING_ENTRY string1 {
        get {
            return this.string1Field;
        }
        set {
            this.string1Field = value;
        }
    }
    
    public DETECT_CHARACTER_SETTING_ENTRY string2 {
        get {
            return this.string2Field;
        }
        set {
            this.string2Field = value;
        }
    }
    
    public DETECT_CHARACTER_SETTING_ENTRY string3 {
        get {
            return this.string3Field;
        }
        set {
            this.string3Field = value;
        }
    }
    
    public DETECT_CHARACTER_SETTING_ENTRY string4 {
        get {
            return this.string4Field;
        }
        set {
            this.string4Field = value;
        }
    }
    
    public DETECT_CHARACTER_SETTING_ENTRY string5 {
        get {
            return this.string5Field;
        }
        set {
            this.string5Field = value;
        }
    }
    
    public DETECT_CHARACTER_SETTING_ENTRY string6 {
        get {
            return this.string6Field;
        }
        set {
            this.string6Field = value;
        }
    }
    
    public DETECT_CHARACTER_SETTING_ENTRY string7 {
        get {
            return this.string7Field;
        }
        set {
            this.string7Field = value;
        }
    }
    
    public DETECT_CHARACTER_SETTING_ENTRY string8 {
        get {
            return this.string8Field;
        }
        set {
            this.string8Field = value;
        }
    }
    
    public DETECT_CHARACTER_SETTING_ENTRY string9 {
        get {
            return this.string9Field;
        }
        set {
            this.string9Field = value;
        }
    }
    
    public DETECT_CHARACTER_SETTING_ENTRY string10 {
        get {
            return this.string10Field;
        }
        set {
            this.string10Field = value;
        }
    }
    
    public DETECT_CHARACTER_SETTING_ENTRY string11 {
        get {
            return this.string11Field;
        }
        set {
            this.string11Field = value;
        }
    }
    
    public DETECT_CHARACTER_SETTING_ENTRY string12 {
        get {
            return this.string12Field;
        }
        set {
            this.string12Field = value;
        }
    }
    
    public DETECT_CHARACTER_SETTING_ENTRY string13 {
        get {
            return this.string13Field;
        }
        set {
            this.string13Field = value;
        }
    }
    
    public DETECT_CHARACTER_SETTING_ENTRY string14 {
        get {
            return this.string14Field;
        }
        set {
            this.string14Field = value;
        }
    }
    
    public DETECT_CHARACTER_SETTING_ENTRY string15 {
        get {
            return this.string15Field;
        }
        set {
            this.string15Field = value;
        }
    }
    
    public DETECT_CHARACTER_SETTING_ENTRY string16 {
        get {
            return this.string16Field;
        }
        set {
            this.string16Field = value;
        }
    }
    
    public DETECT_CHARACTER_SETTING_ENTRY string_ocr1 {
        get {
            return this.string_ocr1Field;
        }
        set {
            this.string_ocr1Field = value;
        }
    }
    
    public DETECT_CHARACTER_SETTING_ENTRY string_ocr2 {
        get {
            return this.string_ocr2Field;
        }
        set {
            this.string_ocr2Field = value;
        }
    }
    
    public DETECT_CHARACTER_SETTING_ENTRY string_ocr3 {
        get {
            return this.string_ocr3Field;
        }
        set {
            this.string_ocr3Field = value;
        }
    }
    
    public DETECT_CHARACTER_SETTING_ENTRY string_ocr4 {
        get {
            return this.string_ocr4Field;
        }
        set {
            this.string_ocr4Field = value;
        }
    }
    
    public DETECT_CHARACTER_SETTING_ENTRY string_ocr5 {
        get {
            return this.string_ocr5Field;
        }
        set {
            this.string_ocr5Field = value;
        }
    }
    
    public DETECT_CHARACTER_SETTING_ENTRY string_ai1 {
        get {
            return this.string_ai1Field;
        }
        set {
            this.string_ai1Field = value;
        }
    }
    
    public DETECT_CHARACTER_SETTING_ENTRY string_ai2 {
        get {
            return this.string_ai2Field;
        }
        set {
            this.string_ai2Field = value;
        }
    }
    
    public DETECT_CHARACTER_SETTING_ENTRY string_ai3 {
        get {
            return this.string_ai3Field;
        }
        set {
            this.string_ai3Field = value;
        }
    }
    
    public DETECT_CHARACTER_SETTING_ENTRY string_ai4 {
        get {
            return this.string_ai4Field;
        }
        set {
            this.string_ai4Field = value;
        }
    }
    
    public DETECT_CHARACTER_SETTING_ENTRY string_ai5 {
        get {
            return this.string_ai5Field;
        }
        set {
            this.string_ai5Field = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
public class REGISTERED_IMAGE_CAPABILITY_ENTRY {
    
    private string name_1Field;
    
    private string name_2Field;
    
    private string name_3Field;
    
    private string name_4Field;
    
    private string name_5Field;
    
    public string name_1 {
        get {
            return this.name_1Field;
        }
        set {
            this.name_1Field = value;
        }
    }
    
    public string name_2 {
        get {
            return this.name_2Field;
        }
        set {
            this.name_2Field = value;
        }
    }
    
    public string name_3 {
        get {
            return this.name_3Field;
        }
        set {
            this.name_3Field = value;
        }
    }
    
    public string name_4 {
        get {
            return this.name_4Field;
        }
        set {
            this.name_4Field = value;
        }
    }
    
    public string name_5 {
        get {
            return this.name_5Field;
        }
        set {
            this.name_5Field = value;
        }
    }
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
public class CLOUD_INTERFACE_ENTRY {
    
    private ON_OFF_TYPE cloud_agent_modeField;
    
    private bool cloud_agent_modeFieldSpecified;
    
    private string cloud_agent_host_nameField;
    
    private int cloud_agent_port_numberField;
    
    private bool cloud_agent_port_numberFieldSpecified;
    
    private CLOUD_AGENT_INTERFACE_TYPE cloud_agent_interface_typeField;
    
    private bool cloud_agent_interface_typeFieldSpecified;
    
    private ON_OFF_TYPE cloud_agent_auto_login_settingField;
    
    private bool cloud_agent_auto_login_settingFieldSpecified;
    
    private ON_OFF_TYPE cloud_agent_http_certificate_validation_modeField;
    
    private bool cloud_agent_http_certificate_validation_modeFieldSpecified;
    
    private SERVER_CERTIFICATE_VALIDATION_SETTING_ENTRY certificate_validation_settingField;
    
    private PERMIT_PROHIBIT_TYPE cloud_agent_access_rights_relay_pointField;
    
    private bool cloud_agent_access_rights_relay_pointFieldSpecified;
    
    public ON_OFF_TYPE cloud_agent_mode {
        get {
            return this.cloud_agent_modeField;
        }
        set {
            this.cloud_agent_modeField = value;
        }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool cloud_agent_modeSpecified {
        get {
            return this.cloud_agent_modeFieldSpecified;
        }
        set {
            this.cloud_agent_modeFieldSpecified = value;
        }
    }
    
    public string cloud_agent_host_name {
        get {
            return this.cloud_agent_host_nameField;
        }
        set {
            this.cloud_agent_host_nameField = value;
        }
    }
    
    public int cloud_agent_port_number {
        get {
            return this.cloud_agent_port_numberField;
        }
        set {
            this.cloud_agent_port_numberField = value;
        }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool cloud_agent_port_numberSpecified {
        get {
            return this.cloud_agent_port_numberFieldSpecified;
        }
        set {
            this.cloud_agent_port_numberFieldSpecified = value;
        }
    }
    
    public CLOUD_AGENT_INTERFACE_TYPE cloud_agent_interface_type {
        get {
            return this.cloud_agent_interface_typeField;
        }
        set {
            this.cloud_agent_interface_typeField = value;
        }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool cloud_agent_interface_typeSpecified {
        get {
            return this.cloud_agent_interface_typeFieldSpecified;
        }
        set {
            this.cloud_agent_interface_typeFieldSpecified = value;
        }
    }
    
    public ON_OFF_TYPE cloud_agent_auto_login_setting {
        get {
            return this.cloud_agent_auto_login_settingField;
        }
        set {
            this.cloud_agent_auto_login_settingField = value;
        }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool cloud_agent_auto_login_settingSpecified {
        get {
            return this.cloud_agent_auto_login_settingFieldSpecified;
        }
        set {
            this.cloud_agent_auto_login_settingFieldSpecified = value;
        }
    }
    
    public ON_OFF_TYPE cloud_agent_http_certificate_validation_mode {
        get {
            return this.cloud_agent_http_certificate_validation_modeField;
        }
        set {
            this.cloud_agent_http_certificate_validation_modeField = value;
        }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool cloud_agent_http_certificate_validation_modeSpecified {
        get {
            return this.cloud_agent_http_certificate_validation_modeFieldSpecified;
        }
        set {
            this.cloud_agent_http_certificate_validation_modeFieldSpecified = value;
        }
    }
    
    public SERVER_CERTIFICATE_VALIDATION_SETTING_ENTRY certificate_validation_setting {
        get {
            return this.certificate_validation_settingField;
        }
        set {
            this.certificate_validation_settingField = value;
        }
    }
    
    [System.Xml.Serialization.XmlElementAttribute()]
    public PERMIT_PROHIBIT_TYPE cloud_agent_access_rights_relay_point {
        get {
            return this.cloud_agent_access_rights_relay_pointField;
        }
        set {
            this.cloud_agent_access_rights_relay_pointField = value;
        }
    }
    
    [System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool cloud_agent_access_rights_relay_pointSpecified {
        get {
            return this.cloud_agent_access_rights_relay_pointFieldSpecified;
        }
        set {
            this.cloud_agent_access_rights_relay_pointFieldSpecified = value;
        }
    }
}
