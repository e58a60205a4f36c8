using Auth = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;

namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceInformation;

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.6.1055.0")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/information/device_information")]
[System.SerializableAttribute()]
public enum MAINTENANCE_KIT_TYPE {
    
    /// <remarks/>
    KIT_A,
    
    /// <remarks/>
    KIT_B,
    
    /// <remarks/>
    KIT_C,
    
    /// <remarks/>
    KIT_D,
    
    /// <remarks/>
    KIT_E,
    
    /// <remarks/>
    CASSETTE_1,
    
    /// <remarks/>
    CASSETTE_2,
    
    /// <remarks/>
    CASSETTE_3,
    
    /// <remarks/>
    CASSETTE_4,
    
    /// <remarks/>
    CASSETTE_5,
    
    /// <remarks/>
    CASSETTE_6,
    
    /// <remarks/>
    CASSETTE_7,
    
    /// <remarks/>
    DP,
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/information/device_information")]
[System.SerializableAttribute()]
public enum MAIN_COVER_TYPE {
    
    /// <remarks/>
    TOP_COVER,
    
    /// <remarks/>
    REAR_COVER,
    
    /// <remarks/>
    FRONT_COVER,
    
    /// <remarks/>
    LEFT_COVER_1,
    
    /// <remarks/>
    LEFT_COVER_2,
    
    /// <remarks/>
    LEFT_COVER_3,
    
    /// <remarks/>
    LEFT_COVER_4,
    
    /// <remarks/>
    WASTE_TONER_COVER,
    
    /// <remarks/>
    CASSETTE_2_COVER,
    
    /// <remarks/>
    CASSETTE_3_COVER,
    
    /// <remarks/>
    CASSETTE_4_COVER,
    
    /// <remarks/>
    BRIDGE_COVER,
    
    /// <remarks/>
    RIGHT_COVER_1,
    
    /// <remarks/>
    RIGHT_COVER_2,
    
    /// <remarks/>
    RIGHT_COVER_3,
    
    /// <remarks/>
    RIGHT_COVER_4,
    
    /// <remarks/>
    RIGHT_COVER_5,
    
    /// <remarks/>
    DUPLEX_COVER,
    
    /// <remarks/>
    SMT_TOP_COVER,
    
    /// <remarks/>
    TONER_CONTAINER_COVER,
    
    /// <remarks/>
    FRONT_COVER_RIGHT,
    
    /// <remarks/>
    FRONT_COVER_LEFT,
    
    /// <remarks/>
    RIGHT_BOTTOM_COVER,
    
    /// <remarks/>
    LEFT_BOTTOM_COVER,
    
    /// <remarks/>
    RIGHT_COVER,
    
    /// <remarks/>
    RIGHT_EJECTION_COVER,
    
    /// <remarks/>
    DECK_VERTICAL_FEED_GUIDE,
    
    /// <remarks/>
    DECK_EXIT_GUIDE,
    
    /// <remarks/>
    AK_2_FEED_GUIDE,
    
    /// <remarks/>
    CASSETTE_5_COVER,
    
    /// <remarks/>
    SIDE_DECK_TOP_COVER,
    
    /// <remarks/>
    SIDE_DECK_FEED_COVER,
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/information/device_information")]
[System.SerializableAttribute()]
public enum MEDIA_SIZE_TYPE {
    
    /// <remarks/>
    AUTO_DETECT_INCH,
    
    /// <remarks/>
    AUTO_DETECT_CENTI,
    
    /// <remarks/>
    ENVELOPE_MONARCH,
    
    /// <remarks/>
    ENVELOPE_10,
    
    /// <remarks/>
    ENVELOPE_DL,
    
    /// <remarks/>
    ENVELOPE_C5,
    
    /// <remarks/>
    EXECUTIVE,
    
    /// <remarks/>
    LETTER,
    
    /// <remarks/>
    LETTER_R,
    
    /// <remarks/>
    LEGAL,
    
    /// <remarks/>
    A4,
    
    /// <remarks/>
    A4_R,
    
    /// <remarks/>
    B5,
    
    /// <remarks/>
    B5_R,
    
    /// <remarks/>
    A3,
    
    /// <remarks/>
    B4,
    
    /// <remarks/>
    LEDGER,
    
    /// <remarks/>
    A5,
    
    /// <remarks/>
    A5_R,
    
    /// <remarks/>
    A6,
    
    /// <remarks/>
    B6,
    
    /// <remarks/>
    ENVELOPE_9,
    
    /// <remarks/>
    ENVELOPE_6,
    
    /// <remarks/>
    B5_ISO,
    
    /// <remarks/>
    CUSTOM,
    
    /// <remarks/>
    ENVELOPE_C4,
    
    /// <remarks/>
    HAGAKI,
    
    /// <remarks/>
    OUFUKU_HAGAKI,
    
    /// <remarks/>
    OFICIO_II,
    
    /// <remarks/>
    A3_WIDE,
    
    /// <remarks/>
    LEDGER_WIDE,
    
    /// <remarks/>
    _12_X_18,
    
    /// <remarks/>
    _8K,
    
    /// <remarks/>
    _16K,
    
    /// <remarks/>
    _16K_R,
    
    /// <remarks/>
    _8_5_X_13_5,
    
    /// <remarks/>
    _11X_15,
    
    /// <remarks/>
    STATEMENT,
    
    /// <remarks/>
    STATEMENT_R,
    
    /// <remarks/>
    FOLIO,
    
    /// <remarks/>
    YOUKEI_2,
    
    /// <remarks/>
    YOUKEI_4,
    
    /// <remarks/>
    UNKNOWN,
    
    /// <remarks/>
    CUSTOM_1,
    
    /// <remarks/>
    CUSTOM_2,
    
    /// <remarks/>
    CUSTOM_3,
    
    /// <remarks/>
    CUSTOM_4,
    
    /// <remarks/>
    _216_X_340,
    
    /// <remarks/>
    SRA3,
    
    /// <remarks/>
    SIZE_ENTRY,
    
    /// <remarks/>
    _13_X_19,
    
    /// <remarks/>
    KAKUGATA_2,
    
    /// <remarks/>
    NAGAGATA_3,
    
    /// <remarks/>
    YOUNAGA_3,
    
    /// <remarks/>
    NAGAGATA_4,
    
    /// <remarks/>
    ENVELOPE_10_R,
    
    /// <remarks/>
    ENVELOPE_DL_R,
    
    /// <remarks/>
    ENVELOPE_C5_R,
    
    /// <remarks/>
    ENVELOPE_C4_R,
    
    /// <remarks/>
    YOUKEI_2_R,
    
    /// <remarks/>
    YOUKEI_4_R,
    
    /// <remarks/>
    YOUNAGA_3_R,
    
    /// <remarks/>
    _13_X_19_2,
    
    /// <remarks/>
    L_SIZE,
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/information/device_information")]
[System.SerializableAttribute()]
public enum MEDIA_TYPE {
    
    /// <remarks/>
    PLAIN,
    
    /// <remarks/>
    TRANSPARENCY,
    
    /// <remarks/>
    PREPRINTED,
    
    /// <remarks/>
    LABELS,
    
    /// <remarks/>
    BOND,
    
    /// <remarks/>
    RECYCLE,
    
    /// <remarks/>
    VELLUM,
    
    /// <remarks/>
    ROUGH,
    
    /// <remarks/>
    LETTERHEAD,
    
    /// <remarks/>
    COLOR,
    
    /// <remarks/>
    PREPUNCHED,
    
    /// <remarks/>
    ENVELOPE,
    
    /// <remarks/>
    CARDSTOCK,
    
    /// <remarks/>
    COATED,
    
    /// <remarks/>
    _2ND_SIDE,
    
    /// <remarks/>
    THICK,
    
    /// <remarks/>
    HIGH_QUALITY,
    
    /// <remarks/>
    CUSTOM1,
    
    /// <remarks/>
    CUSTOM2,
    
    /// <remarks/>
    CUSTOM3,
    
    /// <remarks/>
    CUSTOM4,
    
    /// <remarks/>
    CUSTOM5,
    
    /// <remarks/>
    CUSTOM6,
    
    /// <remarks/>
    CUSTOM7,
    
    /// <remarks/>
    CUSTOM8,
    
    /// <remarks/>
    INDEX_TAB_DIVIDERS,
    
    /// <remarks/>
    THIN_PAPER,
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/information/device_information")]
[System.SerializableAttribute()]
public enum MEMORY_DEVICE_TYPE {
    
    /// <remarks/>
    RAM,
    
    /// <remarks/>
    RAM_DISK,
    
    /// <remarks/>
    HDD,
    
    /// <remarks/>
    CF,
    
    /// <remarks/>
    USB,
    
    /// <remarks/>
    SD,
    
    /// <remarks/>
    SSD,
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/information/device_information")]
[System.SerializableAttribute()]
public enum MEMORY_DEVICE_UNIT_TYPE {
    
    /// <remarks/>
    BYTE,
    
    /// <remarks/>
    K_BYTE,
    
    /// <remarks/>
    M_BYTE,
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/information/device_information")]
[System.SerializableAttribute()]
public enum ON_OFF_TYPE {
    
    /// <remarks/>
    OFF,
    
    /// <remarks/>
    ON,
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/information/device_information")]
[System.SerializableAttribute()]
public enum OPEN_CLOSE_STATUS_TYPE {
    
    /// <remarks/>
    CLOSE,
    
    /// <remarks/>
    OPEN,
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/information/device_information")]
[System.SerializableAttribute()]
public enum OPTION_DEVICE_TYPE {
    
    /// <remarks/>
    DOCUMENT_PROCESSOR,
    
    /// <remarks/>
    DOCUMENT_FINISHER,
    
    /// <remarks/>
    BOOKLET,
    
    /// <remarks/>
    FEEDER_500,
    
    /// <remarks/>
    FEEDER_500_X_2,
    
    /// <remarks/>
    FEEDER_1500_X_2,
    
    /// <remarks/>
    FEEDER_2000,
    
    /// <remarks/>
    FEEDER_3000,
    
    /// <remarks/>
    SMT,
    
    /// <remarks/>
    FEEDER_5000,
    
    /// <remarks/>
    FEEDER_5000_2,
    
    /// <remarks/>
    STACKER_5000,
    
    /// <remarks/>
    STACKER_5000_2,
    
    /// <remarks/>
    FEEDER_500_X_2_OUT_SIDE,
    
    /// <remarks/>
    FEEDER_1500_X_2_OUT_SIDE,
    
    /// <remarks/>
    INSERTER,
    
    /// <remarks/>
    Z_FOLD_UNIT,
    
    /// <remarks/>
    FEEDER_550_CASSETTE_2,
    
    /// <remarks/>
    FEEDER_550_CASSETTE_3,
    
    /// <remarks/>
    FEEDER_550_CASSETTE_4,
    
    /// <remarks/>
    FEEDER_550_CASSETTE_5,
    
    /// <remarks/>
    FEEDER_250,
    
    /// <remarks/>
    FEEDER_250_X_2,
    
    /// <remarks/>
    FEEDER_4000_OUT_SIDE,
    
    /// <remarks/>
    PUNCH,
    
    /// <remarks/>
    FINISHER_MAILBOX,
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/information/device_information")]
[System.SerializableAttribute()]
public enum OPTION_KIT_STATUS_TYPE {
    
    /// <remarks/>
    NOT_INSTALLED,
    
    /// <remarks/>
    INSTALLED,
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/information/device_information")]
[System.SerializableAttribute()]
public enum OPTION_KIT_TYPE {
    
    /// <remarks/>
    SECURITY_KIT,
    
    /// <remarks/>
    DOCUMENT_GUARD_KIT,
    
    /// <remarks/>
    IFAX_KIT,
    
    /// <remarks/>
    IC_CARD_AUTHENTICATOIN_KIT,
    
    /// <remarks/>
    THIN_PRINT_KIT,
    
    /// <remarks/>
    PRINTER_EMULATION_KIT,
    
    /// <remarks/>
    SECURITY_KIT_F,
    
    /// <remarks/>
    SEARCHABLE_PDF_KIT,
    
    /// <remarks/>
    FIPS140_2_IPSEC_KIT,
    
    /// <remarks/>
    FIPS140_3_IPSEC_KIT,
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.17929")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/information/device_information")]
[System.SerializableAttribute()]
public enum OPTION_NETWORK_INTERFACE_TYPE {
    
    /// <remarks/>
    WIRED,
    
    /// <remarks/>
    WIRELESS,
    
    /// <remarks/>
    WIFI,
    
    /// <remarks/>
    WIRED_IB53,
    
    /// <remarks/>
    WIRELESS_IB54,
    
    /// <remarks/>
    WIRELESS_IB55,
}

/// <remarks/>
public interface IDeviceInformationService {
    
    Auth.USERTOKEN_ENTRY UserToken { get; set; }
    
    int Timeout { get; set; }
    
    string Url { get; set; }
    
    get_service_informationResponse get_service_information(get_service_informationRequest get_service_informationRequest);
    
    get_device_identification_informationResponse get_device_identification_information(get_device_identification_informationRequest get_device_identification_informationRequest);
    
    get_device_constitution_informationResponse get_device_constitution_information(get_device_constitution_informationRequest get_device_constitution_informationRequest);
    
    get_device_functionality_informationResponse get_device_functionality_information(get_device_functionality_informationRequest get_device_functionality_informationRequest);
}
