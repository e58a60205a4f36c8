namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceControl;

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/information/device_control")]
[System.SerializableAttribute()]
public enum MEDIA_PROFILE_PAPER_SIZE_TYPE {
    
    /// <remarks/>
    A10,
    
    /// <remarks/>
    ISO_B10,
    
    /// <remarks/>
    B10,
    
    /// <remarks/>
    A9,
    
    /// <remarks/>
    ISO_B9,
    
    /// <remarks/>
    B9,
    
    /// <remarks/>
    SMALL_BUSINESS_CARD,
    
    /// <remarks/>
    A8,
    
    /// <remarks/>
    LARGE_BUSINESS_CARD,
    
    /// <remarks/>
    ISO_B8,
    
    /// <remarks/>
    B8,
    
    /// <remarks/>
    A7,
    
    /// <remarks/>
    INDEX_CARD,
    
    /// <remarks/>
    ENVC7,
    
    /// <remarks/>
    ISO_B7,
    
    /// <remarks/>
    ENVCHOUKEI4,
    
    /// <remarks/>
    B7,
    
    /// <remarks/>
    ENVPERSONAL,
    
    /// <remarks/>
    PRC32K,
    
    /// <remarks/>
    ENVYOUKEI3,
    
    /// <remarks/>
    ENVMONARCH,
    
    /// <remarks/>
    ENV9,
    
    /// <remarks/>
    POSTCARD,
    
    /// <remarks/>
    _4X6,
    
    /// <remarks/>
    ENVPRC1,
    
    /// <remarks/>
    ENVPRC2,
    
    /// <remarks/>
    A6,
    
    /// <remarks/>
    COMM10,
    
    /// <remarks/>
    ENVYOUKEI4,
    
    /// <remarks/>
    ENVPRC4,
    
    /// <remarks/>
    ENVDL,
    
    /// <remarks/>
    ENVITALIAN,
    
    /// <remarks/>
    ENVC6,
    
    /// <remarks/>
    ENVC65,
    
    /// <remarks/>
    ENV11,
    
    /// <remarks/>
    KAKUGATA8,
    
    /// <remarks/>
    YOUKEI1,
    
    /// <remarks/>
    ENVPRC6,
    
    /// <remarks/>
    ENVCHOUKEI3,
    
    /// <remarks/>
    ENVPRC8,
    
    /// <remarks/>
    ENV12,
    
    /// <remarks/>
    ENV1,
    
    /// <remarks/>
    ISO_B6,
    
    /// <remarks/>
    POSTCARD_5X7,
    
    /// <remarks/>
    _5X8,
    
    /// <remarks/>
    ENV14,
    
    /// <remarks/>
    B6,
    
    /// <remarks/>
    ENVA7,
    
    /// <remarks/>
    STATEMENT,
    
    /// <remarks/>
    HALF_LETTER_PRO,
    
    /// <remarks/>
    PRC16K,
    
    /// <remarks/>
    DOUBLE_POSTCARD418,
    
    /// <remarks/>
    DOUBLE_POSTCARD419,
    
    /// <remarks/>
    A5,
    
    /// <remarks/>
    POSTCARD_6X9,
    
    /// <remarks/>
    A5_PRO,
    
    /// <remarks/>
    ENVPRC7,
    
    /// <remarks/>
    ENVC5,
    
    /// <remarks/>
    A5_EXTRA,
    
    /// <remarks/>
    ISO_B5,
    
    /// <remarks/>
    _7X9,
    
    /// <remarks/>
    B5,
    
    /// <remarks/>
    EXECUTIVE,
    
    /// <remarks/>
    B5_PRO,
    
    /// <remarks/>
    _16_KAI,
    
    /// <remarks/>
    _16_KAI_MAIN,
    
    /// <remarks/>
    _16K,
    
    /// <remarks/>
    _4_ON_1_POSTCARD,
    
    /// <remarks/>
    ISO_B5_EXTRA,
    
    /// <remarks/>
    _8X10,
    
    /// <remarks/>
    US_GOV,
    
    /// <remarks/>
    F4,
    
    /// <remarks/>
    _8_125_X_13_25,
    
    /// <remarks/>
    COMMERCIAL,
    
    /// <remarks/>
    A4,
    
    /// <remarks/>
    FOLIO,
    
    /// <remarks/>
    A4_PLUS,
    
    /// <remarks/>
    A4_FULL_BLEED,
    
    /// <remarks/>
    BOLIVIAN_OFICIO,
    
    /// <remarks/>
    _8_46_X_12_4,
    
    /// <remarks/>
    QUARTO,
    
    /// <remarks/>
    _8_5_X_8_5,
    
    /// <remarks/>
    LETTER_GOV,
    
    /// <remarks/>
    ENVKAKUGATA3,
    
    /// <remarks/>
    LETTER,
    
    /// <remarks/>
    ENVELOPE_A4,
    
    /// <remarks/>
    FAN_FOLD_GERMAN,
    
    /// <remarks/>
    OFICIO,
    
    /// <remarks/>
    LETTER_PLUS,
    
    /// <remarks/>
    FAN_FOLD_GERMAN_LEGAL,
    
    /// <remarks/>
    MEXICAN_OFICIO,
    
    /// <remarks/>
    LEGAL_13_5,
    
    /// <remarks/>
    LEGAL,
    
    /// <remarks/>
    A4L,
    
    /// <remarks/>
    ENVINVITE,
    
    /// <remarks/>
    ARGENTINAN_LETTER,
    
    /// <remarks/>
    ECUDORIAN_OFICIO,
    
    /// <remarks/>
    FLS4,
    
    /// <remarks/>
    ARGENTINAN_OFICIO,
    
    /// <remarks/>
    LETTER_PRO,
    
    /// <remarks/>
    LETTER_M,
    
    /// <remarks/>
    A4_TAB,
    
    /// <remarks/>
    SR_A4,
    
    /// <remarks/>
    LETTER_L,
    
    /// <remarks/>
    SPECIAL_A4,
    
    /// <remarks/>
    SUPER_A,
    
    /// <remarks/>
    _9_X_11,
    
    /// <remarks/>
    _9_X_12,
    
    /// <remarks/>
    C4,
    
    /// <remarks/>
    A4_EXTRA,
    
    /// <remarks/>
    ENVKAKU2,
    
    /// <remarks/>
    BJ_CLOTHE,
    
    /// <remarks/>
    DOCUPAC,
    
    /// <remarks/>
    LETTER_EXTRA,
    
    /// <remarks/>
    LEGAL_EXTRA,
    
    /// <remarks/>
    ISO_B4,
    
    /// <remarks/>
    _10_X_11,
    
    /// <remarks/>
    _10_X_13,
    
    /// <remarks/>
    _10_X_14,
    
    /// <remarks/>
    COMPUTER,
    
    /// <remarks/>
    B4,
    
    /// <remarks/>
    _8KAI,
    
    /// <remarks/>
    R8K,
    
    /// <remarks/>
    M8K_SPECIAL,
    
    /// <remarks/>
    _8K,
    
    /// <remarks/>
    _12_X_11,
    
    /// <remarks/>
    _11_X_14,
    
    /// <remarks/>
    FAN_FOLD_US,
    
    /// <remarks/>
    _11_X_15,
    
    /// <remarks/>
    TABLOID,
    
    /// <remarks/>
    R_TABLOID_W,
    
    /// <remarks/>
    TABLOID_PRO,
    
    /// <remarks/>
    TABLOID_PLUS_FULL_BLEED,
    
    /// <remarks/>
    TABLOID_L,
    
    /// <remarks/>
    LETTER_TRI_L,
    
    /// <remarks/>
    LETTER_QUAD_L,
    
    /// <remarks/>
    A3,
    
    /// <remarks/>
    R_A3W,
    
    /// <remarks/>
    A3WIDE,
    
    /// <remarks/>
    _11_X_17_WIDE,
    
    /// <remarks/>
    M_11_X_17FB,
    
    /// <remarks/>
    A3PRO,
    
    /// <remarks/>
    FULLBLEED_A3,
    
    /// <remarks/>
    RA3,
    
    /// <remarks/>
    M_A3FB,
    
    /// <remarks/>
    TABLOID_EXTRA,
    
    /// <remarks/>
    _12X19,
    
    /// <remarks/>
    SUPER_B,
    
    /// <remarks/>
    A3L,
    
    /// <remarks/>
    A4_TRI_L,
    
    /// <remarks/>
    A4_QUAD_L,
    
    /// <remarks/>
    DT_SPECIAL_A3,
    
    /// <remarks/>
    M_A3W,
    
    /// <remarks/>
    SR_A3,
    
    /// <remarks/>
    _12_6_X_19_2,
    
    /// <remarks/>
    A3_EXTRA,
    
    /// <remarks/>
    C3,
    
    /// <remarks/>
    ENVPRC10,
    
    /// <remarks/>
    A3_OVER,
    
    /// <remarks/>
    _13_X_18,
    
    /// <remarks/>
    _13_X_19,
    
    /// <remarks/>
    ISO_B3,
    
    /// <remarks/>
    B3,
    
    /// <remarks/>
    _14_3_X_20_5,
    
    /// <remarks/>
    _14_3_X_22_5,
    
    /// <remarks/>
    A2,
    
    /// <remarks/>
    ANSI_C,
    
    /// <remarks/>
    _18X24,
    
    /// <remarks/>
    C2,
    
    /// <remarks/>
    ISOB2,
    
    /// <remarks/>
    B2,
    
    /// <remarks/>
    ANSI_D,
    
    /// <remarks/>
    A1,
    
    /// <remarks/>
    CUSTOM,
    
    /// <remarks/>
    _13_X_19_2,
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/information/device_control")]
[System.SerializableAttribute()]
public enum MEDIA_PROFILE_PAPER_TYPE {
    
    /// <remarks/>
    PAPER,
    
    /// <remarks/>
    TRANSPARENCY,
    
    /// <remarks/>
    MAGNETIC,
    
    /// <remarks/>
    FOIL_LAMINATED,
    
    /// <remarks/>
    SYNTHETIC,
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/information/device_control")]
[System.SerializableAttribute()]
public enum MEDIA_PROFILE_PRINTING_TECHNOLOGY_TYPE {
    
    /// <remarks/>
    LASER,
    
    /// <remarks/>
    OFFSET,
    
    /// <remarks/>
    DELETE_INKJET,
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/information/device_control")]
[System.SerializableAttribute()]
public enum MEDIA_PROFILE_TAB_EDGE_TYPE {
    
    /// <remarks/>
    LEFT,
    
    /// <remarks/>
    TOP,
    
    /// <remarks/>
    RIGHT,
    
    /// <remarks/>
    BOTTOM,
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/information/device_control")]
[System.SerializableAttribute()]
public enum MEDIA_PROFILE_TAB_ORDER_TYPE {
    
    /// <remarks/>
    FORWARD,
    
    /// <remarks/>
    REVERSE,
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/information/device_control")]
[System.SerializableAttribute()]
public enum MEDIA_PROFILE_TEXTURE_TYPE {
    
    /// <remarks/>
    ANTIQUE,
    
    /// <remarks/>
    CALENDARED,
    
    /// <remarks/>
    COCKLE,
    
    /// <remarks/>
    DULL,
    
    /// <remarks/>
    EGGSHELL,
    
    /// <remarks/>
    EMBOSSED_LINEN,
    
    /// <remarks/>
    ENGLISH,
    
    /// <remarks/>
    FELT,
    
    /// <remarks/>
    LAID,
    
    /// <remarks/>
    LIGHT_COCKLE,
    
    /// <remarks/>
    LINEN,
    
    /// <remarks/>
    LUSTER,
    
    /// <remarks/>
    MACHINE_FINISHED,
    
    /// <remarks/>
    MATTE,
    
    /// <remarks/>
    MOTTLED,
    
    /// <remarks/>
    PARCHMENT,
    
    /// <remarks/>
    SATIN,
    
    /// <remarks/>
    SEMI_VELLUM,
    
    /// <remarks/>
    SILK,
    
    /// <remarks/>
    SMOOTH,
    
    /// <remarks/>
    STIPPLE,
    
    /// <remarks/>
    SUEDE,
    
    /// <remarks/>
    SUPER_CALENDARED,
    
    /// <remarks/>
    SUPER_SMOOTH,
    
    /// <remarks/>
    TRADITIONAL_LAID,
    
    /// <remarks/>
    ULTRA_SMOOTH,
    
    /// <remarks/>
    UNCALENDARED,
    
    /// <remarks/>
    VELLUM,
    
    /// <remarks/>
    VELVET,
    
    /// <remarks/>
    WOVE,
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/information/device_control")]
[System.SerializableAttribute()]
public enum MEDIA_PROFILE_TONER_LIMIT_MODE_TYPE {
    
    /// <remarks/>
    OFF,
    
    /// <remarks/>
    LOW,
    
    /// <remarks/>
    HIGH,
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/information/device_control")]
[System.SerializableAttribute()]
public enum MEDIA_PROFILE_US_BASIC_SIZE_TYPE {
    
    /// <remarks/>
    BOND,
    
    /// <remarks/>
    LEDGER,
    
    /// <remarks/>
    THIN,
    
    /// <remarks/>
    DUPLICATOR,
    
    /// <remarks/>
    SAFETY,
    
    /// <remarks/>
    UNCOATED_BOOK,
    
    /// <remarks/>
    COATED_BOOK,
    
    /// <remarks/>
    TEXT_BOOK,
    
    /// <remarks/>
    COVER_PAPERS,
    
    /// <remarks/>
    INDEX_BRISTOL,
    
    /// <remarks/>
    TAGBOARD,
    
    /// <remarks/>
    BLANKS,
    
    /// <remarks/>
    PRINTING_BRISTOL,
    
    /// <remarks/>
    WEDDING_BRISTOL,
    
    /// <remarks/>
    BLOTTER,
    
    /// <remarks/>
    LABEL,
    
    /// <remarks/>
    NEWSPRINT,
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/information/device_control")]
[System.SerializableAttribute()]
public enum OPTION_KIT_STATUS_TYPE {
    
    /// <remarks/>
    NOT_INSTALLED,
    
    /// <remarks/>
    INSTALLED,
    Disable,
    Enable,
    KIT_IS_UNUSABLE,
    KIT_IS_USABLE,
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/information/device_control")]
[System.SerializableAttribute()]
public enum OPTION_KIT_TYPE {
    
    /// <remarks/>
    IFAX_KIT,
    
    /// <remarks/>
    DOCUMENT_GUARD_KIT,
    
    /// <remarks/>
    SECURITY_KIT,
    
    /// <remarks/>
    IC_CARD_AUTHENTICATION_KIT,
    
    /// <remarks/>
    THINPRINT_KIT,
    
    /// <remarks/>
    PRINTER_EMULATION_KIT,
    
    /// <remarks/>
    SECURITY_KIT_F,
    
    /// <remarks/>
    SEARCHABLE_PDF_KIT,
    
    /// <remarks/>
    FIPS140_2_IPSEC_KIT,
    CARD_READER,
    // The names 045's KitTypeMapper sends; the device takes the kit names above.
    [System.Xml.Serialization.XmlEnumAttribute("DOCUMENT_GUARD_KIT")]
    DocumentGuard,
    [System.Xml.Serialization.XmlEnumAttribute("FIPS140_2_IPSEC_KIT")]
    Fips1402Ipsec,
    IC_CARD_AUTHENTICATOIN_KIT,
    [System.Xml.Serialization.XmlEnumAttribute("IC_CARD_AUTHENTICATION_KIT")]
    IcCardAuthentication,
    [System.Xml.Serialization.XmlEnumAttribute("IFAX_KIT")]
    Ifax,
    [System.Xml.Serialization.XmlEnumAttribute("PRINTER_EMULATION_KIT")]
    PrinterEmulation,
    [System.Xml.Serialization.XmlEnumAttribute("SEARCHABLE_PDF_KIT")]
    SearchablePdf,
    [System.Xml.Serialization.XmlEnumAttribute("SECURITY_KIT")]
    Security,
    [System.Xml.Serialization.XmlEnumAttribute("SECURITY_KIT_F")]
    SecurityF,
    [System.Xml.Serialization.XmlEnumAttribute("THINPRINT_KIT")]
    ThinPrint,
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/information/device_control")]
[System.SerializableAttribute()]
public enum PROFILE_STATE_TYPE {
    
    /// <remarks/>
    SYNCED,
    
    /// <remarks/>
    REGIST,
    
    /// <remarks/>
    UPDATE,
    
    /// <remarks/>
    DELETE,
    USER,
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/information/device_control")]
[System.SerializableAttribute()]
public enum RESULT_CODE_TYPE {
    
    /// <remarks/>
    SUCCESS,
    
    /// <remarks/>
    ACCESS_ERROR,
    
    /// <remarks/>
    ALREADY_ACTIVATED_ERROR,
    
    /// <remarks/>
    TRIAL_MODE_NOT_SUPPORTED_ERROR,
    
    /// <remarks/>
    NOT_ACTIVATED_ERROR,
    
    /// <remarks/>
    NOT_SUPPORTED_ERROR,
    
    /// <remarks/>
    INTERNAL_ERROR,
    
    /// <remarks/>
    DEEP_SLEEP_NOW_ERROR,
    
    /// <remarks/>
    NOT_INSTALLED_ERROR,
    
    /// <remarks/>
    INVALID_VALUE_ERROR,
    
    /// <remarks/>
    OVERLAPPED_REGISTRATION_ERROR,
    
    /// <remarks/>
    NON_REGISTRATION_ERROR,
    
    /// <remarks/>
    PREPARING_NOW,
    
    /// <remarks/>
    ALL_GET_COMPLETE,
    
    /// <remarks/>
    SHUTDOWN_PROHIBITION_ERROR,
    
    /// <remarks/>
    INDIVIDUAL_ERROR,
    
    /// <remarks/>
    INFORMATION_NOT_FOUND_ERROR,
    NO_ERROR,
    NORMAL,
    RESULT_ALREADY_ACTIVATED,
    RESULT_AUTHENTICATION_ERROR,
    RESULT_EQUIPPED,
    RESULT_INTERNAL_ERROR,
    RESULT_INVALID_PARAMETER,
    RESULT_NOT_IMPLEMENT,
    RESULT_NOT_SUPPORTED,
    RESULT_SUCCESS,
    RESULT_TRIAL_NOT_SUPPORTED,
    SMFP_SMFP_RESULT_ALREADY_ACTIVATED,
    SMFP_SMFP_RESULT_APPLICATION_UPDATED_ERROR,
    SMFP_SMFP_RESULT_BUSY_ANOTHER_SCAN_JOB,
    SMFP_SMFP_RESULT_INVALID_ACTIVATE_MODE,
    SMFP_SMFP_RESULT_OPTIONAL_SERVICE_ID_NOT_SUPPORTED,
    SMFP_SMFP_RESULT_POWER_ON_WARM_UP,
    SMFP_SMFP_RESULT_SUCCESS,
    SMFP_SMFP_RESULT_TRIAL_MODE_NOT_SUPPORTED,
    SMFP_SMFP_RESULT_UNKNOWN_ERROR,
    SUCCESS_LAST_RECORD,
    SUCCESS_NO_RECORDS,
    UNKNOWN,
    invalid_parameter,
    no_valid_profile,
    success_sequence_end,
    success,
    value_overflow_partial,
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/information/device_control")]
[System.SerializableAttribute()]
public enum SECURITY_LEVEL_TYPE {
    
    /// <remarks/>
    [System.Xml.Serialization.XmlEnumAttribute("NONE")]
    NONE,
    
    /// <remarks/>
    [System.Xml.Serialization.XmlEnumAttribute("MIDDLE")]
    MIDDLE,
    
    /// <remarks/>
    [System.Xml.Serialization.XmlEnumAttribute("HIGH")]
    HIGH,
    
    /// <remarks/>
    [System.Xml.Serialization.XmlEnumAttribute("VERY_HIGH")]
    VERY_HIGH,
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/information/device_control")]
[System.SerializableAttribute()]
public enum WIFI_OPERATION_KIND_TYPE {
    
    /// <remarks/>
    WIFI_EASY_START,
    
    /// <remarks/>
    WIFI_EASY_SETUP,
    
    /// <remarks/>
    WIFI_EASY_END,
}
