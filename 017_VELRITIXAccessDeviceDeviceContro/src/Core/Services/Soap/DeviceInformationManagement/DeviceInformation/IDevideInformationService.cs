namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceInformation;

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/information/device_information")]
[System.SerializableAttribute()]
public enum ALLOWLISTING_STATUS_TYPE {
    
    /// <remarks/>
    ENABLE,
    
    /// <remarks/>
    DISABLE,
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/information/device_information")]
[System.SerializableAttribute()]
public enum APPLICATION_STATUS_TYPE {
    
    /// <remarks/>
    INACTIVE,
    
    /// <remarks/>
    ACTIVE,
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.17929")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/information/device_information")]
[System.SerializableAttribute()]
public enum AVAILABLE_BOX_TYPE {
    
    /// <remarks/>
    USER_BOX,
    
    /// <remarks/>
    FAX_BOX,
    
    /// <remarks/>
    F_CODE_BOX,
    
    /// <remarks/>
    FAX_POLLING_BOX,
    
    /// <remarks/>
    USB_BOX,
    
    /// <remarks/>
    JOB_BOX_PS,
    
    /// <remarks/>
    JOB_BOX_QP,
    
    /// <remarks/>
    REPEAT_COPY,
    
    /// <remarks/>
    FORM_FOR_FORM_OVERLAY,
    
    /// <remarks/>
    FAX_RECEPTION_BOX,
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/information/device_information")]
[System.SerializableAttribute()]
public enum CARD_READER_EXIST_TYPE {
    
    /// <remarks/>
    NON_EXISTENCE,
    
    /// <remarks/>
    EXISTENCE,
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/information/device_information")]
[System.SerializableAttribute()]
public enum CARD_READER_TYPE {
    
    /// <remarks/>
    NONE,
    
    /// <remarks/>
    ELATEC,
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/information/device_information")]
[System.SerializableAttribute()]
public enum DEEP_SLEEP_STATE_TYPE {
    
    /// <remarks/>
    READY,
    
    /// <remarks/>
    BOOTING,
    
    /// <remarks/>
    SLEEPING,
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/information/device_information")]
[System.SerializableAttribute()]
public enum ENERGY_CONSERVATION_MODE_TYPE {
    
    /// <remarks/>
    LOW_POWER,
    
    /// <remarks/>
    SLEEP,
    
    /// <remarks/>
    DEEP_SLEEP,
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/information/device_information")]
[System.SerializableAttribute()]
public enum ETHER_MODE_TYPE {
    
    /// <remarks/>
    AUTO,
    
    /// <remarks/>
    _10BASE_HALF,
    
    /// <remarks/>
    _10BASE_FULL,
    
    /// <remarks/>
    _100BASE_HALF,
    
    /// <remarks/>
    _100BASE_FULL,
    
    /// <remarks/>
    _1000BASE,
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.17929")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/information/device_information")]
[System.SerializableAttribute()]
public enum FAX_BOARD_EXIST_TYPE {
    
    /// <remarks/>
    UNDECIDED,
    
    /// <remarks/>
    INVALID,
    
    /// <remarks/>
    VALID_1PORT,
    
    /// <remarks/>
    VALID_2PORTS,
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/information/device_information")]
[System.SerializableAttribute()]
public enum FINISHER_COVER_TYPE {
    
    /// <remarks/>
    FINISHER_TOP_COVER,
    
    /// <remarks/>
    FINISHER_FRONT_COVER,
    
    /// <remarks/>
    FINISHER_TRAY_C_COVER,
    
    /// <remarks/>
    STAPLE_COVER,
    
    /// <remarks/>
    MAIL_BOX_COVER,
    
    /// <remarks/>
    FOLDING_UNIT_LEFT_COVER,
    
    /// <remarks/>
    FOLDING_UNIT_TOP_COVER,
    
    /// <remarks/>
    FOLDING_UNIT_COVER,
    
    /// <remarks/>
    JOB_SEPARATOR_COVER,
    
    /// <remarks/>
    INNER_FINISHER_COVER,
    
    /// <remarks/>
    LCT_1_FRONT_COVER,
    
    /// <remarks/>
    LCT_1_VERTICAL_FEED_COVER,
    
    /// <remarks/>
    LCT_2_FRONT_COVER,
    
    /// <remarks/>
    LCT_2_VERTICAL_FEED_COVER,
    
    /// <remarks/>
    OPTION_MPF_SLIDE_COVER,
    
    /// <remarks/>
    STACKER_1_TOP_COVER,
    
    /// <remarks/>
    STACKER_1_FRONT_COVER,
    
    /// <remarks/>
    STACKER_2_TOP_COVER,
    
    /// <remarks/>
    STACKER_2_FRONT_COVER,
    
    /// <remarks/>
    AK1_TOP_COVER_RIGHT,
    
    /// <remarks/>
    AK1_TOP_COVER_LEFT,
    
    /// <remarks/>
    AK1_FRONT_COVER_RIGHT,
    
    /// <remarks/>
    AK1_FRONT_COVER_LEFT,
    
    /// <remarks/>
    AK_2_FRONT_COVER,
    
    /// <remarks/>
    AK_3_FRONT_COVER,
    
    /// <remarks/>
    AK_4_FRONT_COVER,
    
    /// <remarks/>
    INSERTER_RIGHT_COVER,
    
    /// <remarks/>
    INSERTER_FRONT_COVER,
    
    /// <remarks/>
    Z_FOLD_UNIT_FRONT_COVER,
    
    /// <remarks/>
    Z_FOLD_UNIT_OUTPUT_COVER,
    
    /// <remarks/>
    FINISHER_INSERTER_SLANT_COVER,
}
