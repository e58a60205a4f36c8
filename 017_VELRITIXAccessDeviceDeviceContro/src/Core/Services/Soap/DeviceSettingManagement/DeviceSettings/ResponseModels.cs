/*
 * Defines the XML shapes exchanged with a device setting SOAP service: request and response pairs
 * for reading and writing print, system and job settings and for reading their capabilities, plus
 * entry types for REST, NFC, fax server linkage, SMTP, POP3 and job division settings. Each class
 * is a field-backed property bag with no logic, and XmlSerializer turns it into XML and back.
 * Request roots are bound to the service namespace, while response roots are declared with an
 * empty root namespace. Optional value-type elements are paired with an XmlIgnore'd flag named
 * after them plus "Specified". The flag must be true before a write for the element to appear, and
 * it reads true only when the element was present.
 */
namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;

/// <summary>
/// Reply to a network setting capability query. Only result is mapped from the XML, so after a read
/// information stays null unless the caller assigns it. DebuggerStepThrough makes the debugger step
/// over these accessors, here and on the other classes.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
[global::System.SerializableAttribute()]
[global::System.Diagnostics.DebuggerStepThroughAttribute()]
[global::System.ComponentModel.DesignerCategoryAttribute("code")]
[global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
[global::System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
public class get_network_setting_capabilityResponse {
    
    /// <summary>
    /// Has no resultSpecified companion, so it is written on every serialization. When the element
    /// is missing on read, it keeps the enum's default value.
    /// </summary>
    private RESULT_CODE_TYPE resultField;
    
    private NETWORK_SETTING_CAPABILITY_ENTRY informationField;
    
    public RESULT_CODE_TYPE result {
        get {
            return this.resultField;
        }
        set {
            this.resultField = value;
        }
    }
    
    // The capability entry reaches enum types that name no values (CHARACTER_INPUT_TYPE, ...),
    // which the XML serializer refuses, so no answer could be read; no caller reads it.
    [global::System.Xml.Serialization.XmlIgnoreAttribute()]
    public NETWORK_SETTING_CAPABILITY_ENTRY information {
        get {
            return this.informationField;
        }
        set {
            this.informationField = value;
        }
    }
}

/// <summary>
/// Asks for the print settings of one group, chosen by type. By name it pairs with
/// get_print_settingResponse, and its root element is bound to the service namespace, unlike the
/// response roots.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
[global::System.SerializableAttribute()]
[global::System.Diagnostics.DebuggerStepThroughAttribute()]
[global::System.ComponentModel.DesignerCategoryAttribute("code")]
[global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
[global::System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting", IsNullable=false)]
public class get_print_settingRequest {
    
    /// <summary>
    /// Without a typeSpecified flag, the serializer always emits this element, so a request built
    /// without assigning type still sends the field's default enum value rather than leaving the
    /// element out.
    /// </summary>
    private PRINT_SETTING_ENTRY_TYPE typeField;
    
    public PRINT_SETTING_ENTRY_TYPE type {
        get {
            return this.typeField;
        }
        set {
            this.typeField = value;
        }
    }
}

/// <summary>
/// Answer to a print setting read. The root element is declared with an empty namespace, while
/// XmlType still places the anonymous type in the service namespace. The result code arrives next
/// to the returned entry.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
[global::System.SerializableAttribute()]
[global::System.Diagnostics.DebuggerStepThroughAttribute()]
[global::System.ComponentModel.DesignerCategoryAttribute("code")]
[global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
[global::System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
public class get_print_settingResponse {
    
    private RESULT_CODE_TYPE resultField;
    
    /// <summary>
    /// Reference member with no Specified flag: it stays null when the reply carries no information
    /// element, so callers should test it before reading the entry.
    /// </summary>
    private PRINT_SETTING_ENTRY informationField;
    
    public RESULT_CODE_TYPE result {
        get {
            return this.resultField;
        }
        set {
            this.resultField = value;
        }
    }
    
    public PRINT_SETTING_ENTRY information {
        get {
            return this.informationField;
        }
        set {
            this.informationField = value;
        }
    }
}

/// <summary>
/// Writes print settings. Type names the group being changed and information carries the new
/// values. The root element is bound to the service namespace like the other requests here.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
[global::System.SerializableAttribute()]
[global::System.Diagnostics.DebuggerStepThroughAttribute()]
[global::System.ComponentModel.DesignerCategoryAttribute("code")]
[global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
[global::System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting", IsNullable=false)]
public class set_print_settingRequest {
    
    private PRINT_SETTING_ENTRY_TYPE typeField;
    
    /// <summary>
    /// A null entry leaves the information element out of the request entirely and sends only the
    /// type. The serializer does not add an empty placeholder.
    /// </summary>
    private PRINT_SETTING_ENTRY informationField;
    
    public PRINT_SETTING_ENTRY_TYPE type {
        get {
            return this.typeField;
        }
        set {
            this.typeField = value;
        }
    }
    
    public PRINT_SETTING_ENTRY information {
        get {
            return this.informationField;
        }
        set {
            this.informationField = value;
        }
    }
}

/// <summary>
/// Reply to a print setting write. Besides the result code, it can carry a print entry, which stays
/// null when the reply omits it.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
[global::System.SerializableAttribute()]
[global::System.Diagnostics.DebuggerStepThroughAttribute()]
[global::System.ComponentModel.DesignerCategoryAttribute("code")]
[global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
[global::System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
public class set_print_settingResponse {
    
    private RESULT_CODE_TYPE resultField;
    
    /// <summary>
    /// Read back only if the reply contains an information element; otherwise null after
    /// deserialization.
    /// </summary>
    private PRINT_SETTING_ENTRY informationField;
    
    public RESULT_CODE_TYPE result {
        get {
            return this.resultField;
        }
        set {
            this.resultField = value;
        }
    }
    
    public PRINT_SETTING_ENTRY information {
        get {
            return this.informationField;
        }
        set {
            this.informationField = value;
        }
    }
}

/// <summary>
/// Asks what print settings the device supports for one group. The answer type uses
/// PRINT_SETTING_CAPABILITY_ENTRY rather than the value entry used by get and set.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
[global::System.SerializableAttribute()]
[global::System.Diagnostics.DebuggerStepThroughAttribute()]
[global::System.ComponentModel.DesignerCategoryAttribute("code")]
[global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
[global::System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting", IsNullable=false)]
public class get_print_setting_capabilityRequest {
    
    /// <summary>
    /// Always written, since no typeSpecified flag exists to suppress it.
    /// </summary>
    private PRINT_SETTING_ENTRY_TYPE typeField;
    
    public PRINT_SETTING_ENTRY_TYPE type {
        get {
            return this.typeField;
        }
        set {
            this.typeField = value;
        }
    }
}

/// <summary>
/// Capability answer for print settings. Its information member is mapped normally, unlike the
/// XmlIgnore'd one in the network capability reply.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
[global::System.SerializableAttribute()]
[global::System.Diagnostics.DebuggerStepThroughAttribute()]
[global::System.ComponentModel.DesignerCategoryAttribute("code")]
[global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
[global::System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
public class get_print_setting_capabilityResponse {
    
    private RESULT_CODE_TYPE resultField;
    
    /// <summary>
    /// Stays null when the capability reply carries no information element.
    /// </summary>
    private PRINT_SETTING_CAPABILITY_ENTRY informationField;
    
    public RESULT_CODE_TYPE result {
        get {
            return this.resultField;
        }
        set {
            this.resultField = value;
        }
    }
    
    public PRINT_SETTING_CAPABILITY_ENTRY information {
        get {
            return this.informationField;
        }
        set {
            this.informationField = value;
        }
    }
}

/// <summary>
/// Asks for the system settings of the group named by type. The root element is bound to the
/// service namespace, while the matching reply below reads a root with no namespace.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
[global::System.SerializableAttribute()]
[global::System.Diagnostics.DebuggerStepThroughAttribute()]
[global::System.ComponentModel.DesignerCategoryAttribute("code")]
[global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
[global::System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting", IsNullable=false)]
public class get_system_settingRequest {
    
    /// <summary>
    /// Emitted on every serialization because there is no Specified companion for it.
    /// </summary>
    private SYSTEM_SETTING_ENTRY_TYPE typeField;
    
    public SYSTEM_SETTING_ENTRY_TYPE type {
        get {
            return this.typeField;
        }
        set {
            this.typeField = value;
        }
    }
}

[global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
[global::System.SerializableAttribute()]
[global::System.Diagnostics.DebuggerStepThroughAttribute()]
[global::System.ComponentModel.DesignerCategoryAttribute("code")]
// Read in the namespace the device setting service is called and answers in (DeviceSettingService.@namespace).
[global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
[global::System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
public class get_system_settingResponse {
    
    /// <summary>
    /// As in the other replies, the result code has no Specified flag, so an absent element leaves
    /// the enum default rather than signalling absence.
    /// </summary>
    private RESULT_CODE_TYPE resultField;
    
    /// <summary>
    /// Null after a read when the reply has no information element.
    /// </summary>
    private SYSTEM_SETTING_ENTRY informationField;
    
    public RESULT_CODE_TYPE result {
        get {
            return this.resultField;
        }
        set {
            this.resultField = value;
        }
    }
    
    public SYSTEM_SETTING_ENTRY information {
        get {
            return this.informationField;
        }
        set {
            this.informationField = value;
        }
    }
}

/// <summary>
/// Writes system settings. Type picks the group and information holds the values to apply.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
[global::System.SerializableAttribute()]
[global::System.Diagnostics.DebuggerStepThroughAttribute()]
[global::System.ComponentModel.DesignerCategoryAttribute("code")]
[global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
[global::System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting", IsNullable=false)]
public class set_system_settingRequest {
    
    private SYSTEM_SETTING_ENTRY_TYPE typeField;
    
    /// <summary>
    /// When null, the information element is left out and only the type is sent.
    /// </summary>
    private SYSTEM_SETTING_ENTRY informationField;
    
    public SYSTEM_SETTING_ENTRY_TYPE type {
        get {
            return this.typeField;
        }
        set {
            this.typeField = value;
        }
    }
    
    public SYSTEM_SETTING_ENTRY information {
        get {
            return this.informationField;
        }
        set {
            this.informationField = value;
        }
    }
}

[global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
[global::System.SerializableAttribute()]
[global::System.Diagnostics.DebuggerStepThroughAttribute()]
[global::System.ComponentModel.DesignerCategoryAttribute("code")]
// Read in the namespace the device setting service is called and answers in (DeviceSettingService.@namespace).
[global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
[global::System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
public class set_system_settingResponse {
    
    private RESULT_CODE_TYPE resultField;
    
    /// <summary>
    /// Holds the entry returned with a system setting write result, or null when none was sent
    /// back.
    /// </summary>
    private SYSTEM_SETTING_ENTRY informationField;
    
    public RESULT_CODE_TYPE result {
        get {
            return this.resultField;
        }
        set {
            this.resultField = value;
        }
    }
    
    public SYSTEM_SETTING_ENTRY information {
        get {
            return this.informationField;
        }
        set {
            this.informationField = value;
        }
    }
}

/// <summary>
/// Asks what system settings the device supports for the group named by type.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
[global::System.SerializableAttribute()]
[global::System.Diagnostics.DebuggerStepThroughAttribute()]
[global::System.ComponentModel.DesignerCategoryAttribute("code")]
[global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
[global::System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting", IsNullable=false)]
public class get_system_setting_capabilityRequest {
    
    /// <summary>
    /// Always serialized, since nothing marks it optional.
    /// </summary>
    private SYSTEM_SETTING_ENTRY_TYPE typeField;
    
    public SYSTEM_SETTING_ENTRY_TYPE type {
        get {
            return this.typeField;
        }
        set {
            this.typeField = value;
        }
    }
}

/// <summary>
/// Capability answer for system settings, using SYSTEM_SETTING_CAPABILITY_ENTRY for its payload.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
[global::System.SerializableAttribute()]
[global::System.Diagnostics.DebuggerStepThroughAttribute()]
[global::System.ComponentModel.DesignerCategoryAttribute("code")]
[global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
[global::System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
public class get_system_setting_capabilityResponse {
    
    private RESULT_CODE_TYPE resultField;
    
    /// <summary>
    /// Null after a read when the reply omits the information element.
    /// </summary>
    private SYSTEM_SETTING_CAPABILITY_ENTRY informationField;
    
    public RESULT_CODE_TYPE result {
        get {
            return this.resultField;
        }
        set {
            this.resultField = value;
        }
    }
    
    public SYSTEM_SETTING_CAPABILITY_ENTRY information {
        get {
            return this.informationField;
        }
        set {
            this.informationField = value;
        }
    }
}

/// <summary>
/// Asks for the job settings of the group named by type. Its replies are get_job_settingResponse
/// for reads and set_job_settingResponse for writes, further down.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
[global::System.SerializableAttribute()]
[global::System.Diagnostics.DebuggerStepThroughAttribute()]
[global::System.ComponentModel.DesignerCategoryAttribute("code")]
[global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
[global::System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting", IsNullable=false)]
public class get_job_settingRequest {
    
    /// <summary>
    /// Written on every serialization because there is no typeSpecified flag.
    /// </summary>
    private JOB_SETTING_ENTRY_TYPE typeField;
    
    public JOB_SETTING_ENTRY_TYPE type {
        get {
            return this.typeField;
        }
        set {
            this.typeField = value;
        }
    }
}

/// <summary>
/// REST interface settings: plain and secure on/off modes and ports, the networks each is available
/// on, and the permit or prohibit switches for rest_api_for_service_man and rest_api_for_user.
/// Explicit Order values from 0 to 7 fix the element sequence. XmlSerializer rejects a class that
/// mixes ordered and unordered serialized members, so any new element needs an Order of its own.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.17929")]
[global::System.SerializableAttribute()]
[global::System.Diagnostics.DebuggerStepThroughAttribute()]
[global::System.ComponentModel.DesignerCategoryAttribute("code")]
[global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
public class REST_ENTRY {
    
    private ON_OFF_TYPE modeField;
    
    /// <summary>
    /// Gates mode. The serializer writes mode only when this is true, and it sets this true when a
    /// mode element is read. Assigning mode alone therefore sends nothing.
    /// </summary>
    private bool modeSpecifiedField;
    
    private ON_OFF_TYPE secureModeField;
    
    private bool secureModeSpecifiedField;
    
    /// <summary>
    /// Paired with port_numberSpecified so an absent port and an explicit 0 can be told apart. For
    /// example, 0 with the flag false writes no element, while 0 with the flag true writes a
    /// port_number of 0.
    /// </summary>
    private int portNumberField;
    
    private bool portNumberSpecifiedField;
    
    private int securePortNumberField;
    
    private bool securePortNumberSpecifiedField;
    
    /// <summary>
    /// Has no Specified flag. A null array writes no available_network elements, and the list
    /// reaches the caller as read from the repeated elements.
    /// </summary>
    private AVAILABLE_NETWORK_TYPE[] availableNetworkField;
    
    private AVAILABLE_NETWORK_TYPE[] secureAvailableNetworkField;
    
    /// <summary>
    /// Value type gated by its Specified field below. It is sent only when
    /// rest_api_for_service_manSpecified is true.
    /// </summary>
    private PERMIT_PROHIBIT_TYPE restApiForServiceManField;
    
    private bool restApiForServiceManSpecifiedField;
    
    private PERMIT_PROHIBIT_TYPE restApiForUserField;
    
    private bool restApiForUserSpecifiedField;
    
    [global::System.Xml.Serialization.XmlElementAttribute(Order=0)]
    public ON_OFF_TYPE mode {
        get {
            return this.modeField;
        }
        set {
            this.modeField = value;
        }
    }
    
    /// <summary>
    /// XmlIgnore keeps the flag itself out of the XML. The serializer still finds and honours it
    /// through the modeSpecified naming pattern.
    /// </summary>
    [global::System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool modeSpecified {
        get {
            return this.modeSpecifiedField;
        }
        set {
            this.modeSpecifiedField = value;
        }
    }
    
    [global::System.Xml.Serialization.XmlElementAttribute(Order=1)]
    public ON_OFF_TYPE secure_mode {
        get {
            return this.secureModeField;
        }
        set {
            this.secureModeField = value;
        }
    }
    
    [global::System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool secure_modeSpecified {
        get {
            return this.secureModeSpecifiedField;
        }
        set {
            this.secureModeSpecifiedField = value;
        }
    }
    
    /// <summary>
    /// Element position 2. With port_numberSpecified false, this value is neither written nor,
    /// after a read without the element, changed from 0.
    /// </summary>
    [global::System.Xml.Serialization.XmlElementAttribute(Order=2)]
    public int port_number {
        get {
            return this.portNumberField;
        }
        set {
            this.portNumberField = value;
        }
    }
    
    [global::System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool port_numberSpecified {
        get {
            return this.portNumberSpecifiedField;
        }
        set {
            this.portNumberSpecifiedField = value;
        }
    }
    
    [global::System.Xml.Serialization.XmlElementAttribute(Order=3)]
    public int secure_port_number {
        get {
            return this.securePortNumberField;
        }
        set {
            this.securePortNumberField = value;
        }
    }
    
    [global::System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool secure_port_numberSpecified {
        get {
            return this.securePortNumberSpecifiedField;
        }
        set {
            this.securePortNumberSpecifiedField = value;
        }
    }
    
    /// <summary>
    /// Each array item becomes its own available_network element at position 4, with no wrapping
    /// element. For example, two items produce two sibling elements between secure_port_number and
    /// secure_available_network.
    /// </summary>
    [global::System.Xml.Serialization.XmlElementAttribute("available_network", Order=4)]
    public AVAILABLE_NETWORK_TYPE[] available_network {
        get {
            return this.availableNetworkField;
        }
        set {
            this.availableNetworkField = value;
        }
    }
    
    /// <summary>
    /// Same repeated-element layout as available_network, at position 5. It is kept as a separate
    /// list for the secure side.
    /// </summary>
    [global::System.Xml.Serialization.XmlElementAttribute("secure_available_network", Order=5)]
    public AVAILABLE_NETWORK_TYPE[] secure_available_network {
        get {
            return this.secureAvailableNetworkField;
        }
        set {
            this.secureAvailableNetworkField = value;
        }
    }
    
    [global::System.Xml.Serialization.XmlElementAttribute(Order=6)]
    public PERMIT_PROHIBIT_TYPE rest_api_for_service_man {
        get {
            return this.restApiForServiceManField;
        }
        set {
            this.restApiForServiceManField = value;
        }
    }
    
    [global::System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool rest_api_for_service_manSpecified {
        get {
            return this.restApiForServiceManSpecifiedField;
        }
        set {
            this.restApiForServiceManSpecifiedField = value;
        }
    }
    
    /// <summary>
    /// Last ordered element, at position 7. A new element after it would take Order 8.
    /// </summary>
    [global::System.Xml.Serialization.XmlElementAttribute(Order=7)]
    public PERMIT_PROHIBIT_TYPE rest_api_for_user {
        get {
            return this.restApiForUserField;
        }
        set {
            this.restApiForUserField = value;
        }
    }
    
    [global::System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool rest_api_for_userSpecified {
        get {
            return this.restApiForUserSpecifiedField;
        }
        set {
            this.restApiForUserSpecifiedField = value;
        }
    }
}

/// <summary>
/// Capability counterpart of REST_ENTRY, covering only the two modes. Both members are references,
/// so they have no Specified flags and are simply left out when null. Unlike REST_ENTRY, it sets no
/// Order values.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.17929")]
[global::System.SerializableAttribute()]
[global::System.Diagnostics.DebuggerStepThroughAttribute()]
[global::System.ComponentModel.DesignerCategoryAttribute("code")]
[global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
public class REST_CAPABILITY_ENTRY {
    
    private ON_OFF_TYPE_CAPABILITY_ENTRY modeField;
    
    private ON_OFF_TYPE_CAPABILITY_ENTRY secureModeField;
    
    /// <summary>
    /// Capability information for the plain mode. Null after a read when the element is absent.
    /// </summary>
    public ON_OFF_TYPE_CAPABILITY_ENTRY mode {
        get {
            return this.modeField;
        }
        set {
            this.modeField = value;
        }
    }
    
    public ON_OFF_TYPE_CAPABILITY_ENTRY secure_mode {
        get {
            return this.secureModeField;
        }
        set {
            this.secureModeField = value;
        }
    }
}

/// <summary>
/// NFC setting holding a single on/off switch. The switch is only sent when nfc_modeSpecified is
/// set true.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.17929")]
[global::System.SerializableAttribute()]
[global::System.Diagnostics.DebuggerStepThroughAttribute()]
[global::System.ComponentModel.DesignerCategoryAttribute("code")]
[global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
public class NFC_SETTING_ENTRY {
    
    private ON_OFF_TYPE nfcModeField;
    
    /// <summary>
    /// Must be set true alongside nfc_mode for a write to include the switch. A read sets it true
    /// only if the reply contained nfc_mode.
    /// </summary>
    private bool nfcModeSpecifiedField;
    
    public ON_OFF_TYPE nfc_mode {
        get {
            return this.nfcModeField;
        }
        set {
            this.nfcModeField = value;
        }
    }
    
    [global::System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool nfc_modeSpecified {
        get {
            return this.nfcModeSpecifiedField;
        }
        set {
            this.nfcModeSpecifiedField = value;
        }
    }
}

/// <summary>
/// Fax server linkage settings: on/off mode, addressing parts (domain name, prefix, suffix and host
/// name), port, file format, external address book entries and the default address book. No Order
/// values are given, so the written element sequence follows the order in which the serializer
/// lists the members.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.17929")]
[global::System.SerializableAttribute()]
[global::System.Diagnostics.DebuggerStepThroughAttribute()]
[global::System.ComponentModel.DesignerCategoryAttribute("code")]
[global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
public class FAX_SERVER_LINKAGE_ENTRY {
    
    private ON_OFF_TYPE modeField;
    
    /// <summary>
    /// Controls whether mode is written at all. A read sets it true only when the mode element was
    /// present.
    /// </summary>
    private bool modeSpecifiedField;
    
    /// <summary>
    /// The four string members that follow have no Specified flags. A null string leaves its
    /// element out, so optionality for them is expressed by null instead of a flag.
    /// </summary>
    private string domainNameField;
    
    private string prefixField;
    
    private string suffixField;
    
    private string hostNameField;
    
    /// <summary>
    /// Int port gated by port_numberSpecified. Without the flag a port of 0 and a missing port look
    /// the same.
    /// </summary>
    private int portNumberField;
    
    private bool portNumberSpecifiedField;
    
    /// <summary>
    /// Enum gated by file_formatSpecified. It is sent only when that flag is true.
    /// </summary>
    private FILE_FORMAT_TYPE fileFormatField;
    
    private bool fileFormatSpecifiedField;
    
    /// <summary>
    /// Backing array for the repeated external_address_book_setting elements. It is null when none
    /// are given.
    /// </summary>
    private EXTERNAL_ADDRESS_BOOK_SETTING_ENTRY[] externalAddressBookSettingField;
    
    private FAX_SERVER_ADDRESS_BOOK_TYPE defaultAddressBookField;
    
    /// <summary>
    /// Controls whether default_address_book is written. Leaving it false omits the element even if
    /// a value was assigned.
    /// </summary>
    private bool defaultAddressBookSpecifiedField;
    
    public ON_OFF_TYPE mode {
        get {
            return this.modeField;
        }
        set {
            this.modeField = value;
        }
    }
    
    [global::System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool modeSpecified {
        get {
            return this.modeSpecifiedField;
        }
        set {
            this.modeSpecifiedField = value;
        }
    }
    
    public string domain_name {
        get {
            return this.domainNameField;
        }
        set {
            this.domainNameField = value;
        }
    }
    
    public string prefix {
        get {
            return this.prefixField;
        }
        set {
            this.prefixField = value;
        }
    }
    
    public string suffix {
        get {
            return this.suffixField;
        }
        set {
            this.suffixField = value;
        }
    }
    
    public string host_name {
        get {
            return this.hostNameField;
        }
        set {
            this.hostNameField = value;
        }
    }
    
    public int port_number {
        get {
            return this.portNumberField;
        }
        set {
            this.portNumberField = value;
        }
    }
    
    [global::System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool port_numberSpecified {
        get {
            return this.portNumberSpecifiedField;
        }
        set {
            this.portNumberSpecifiedField = value;
        }
    }
    
    public FILE_FORMAT_TYPE file_format {
        get {
            return this.fileFormatField;
        }
        set {
            this.fileFormatField = value;
        }
    }
    
    [global::System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool file_formatSpecified {
        get {
            return this.fileFormatSpecifiedField;
        }
        set {
            this.fileFormatSpecifiedField = value;
        }
    }
    
    /// <summary>
    /// Each item is written as a separate external_address_book_setting element with no wrapper. A
    /// null or empty array produces none.
    /// </summary>
    [global::System.Xml.Serialization.XmlElementAttribute("external_address_book_setting")]
    public EXTERNAL_ADDRESS_BOOK_SETTING_ENTRY[] external_address_book_setting {
        get {
            return this.externalAddressBookSettingField;
        }
        set {
            this.externalAddressBookSettingField = value;
        }
    }
    
    public FAX_SERVER_ADDRESS_BOOK_TYPE default_address_book {
        get {
            return this.defaultAddressBookField;
        }
        set {
            this.defaultAddressBookField = value;
        }
    }
    
    [global::System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool default_address_bookSpecified {
        get {
            return this.defaultAddressBookSpecifiedField;
        }
        set {
            this.defaultAddressBookSpecifiedField = value;
        }
    }
}

/// <summary>
/// User name and password pair, written in the fixed sequence set by Order 0 then 1.
/// FAX_SERVER_SMTP_ENTRY holds one as its proxy_authentication member.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
[global::System.SerializableAttribute()]
[global::System.Diagnostics.DebuggerStepThroughAttribute()]
[global::System.ComponentModel.DesignerCategoryAttribute("code")]
[global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
public class PROXY_AUTHENTICATION_ENTRY {
    
    /// <summary>
    /// Reference member with no Specified flag. Null leaves the user_name element out.
    /// </summary>
    private string userNameField;
    
    /// <summary>
    /// Null leaves the password element out. No Specified flag exists for it.
    /// </summary>
    private string passwordField;
    
    [global::System.Xml.Serialization.XmlElementAttribute(Order=0)]
    public string user_name {
        get {
            return this.userNameField;
        }
        set {
            this.userNameField = value;
        }
    }
    
    [global::System.Xml.Serialization.XmlElementAttribute(Order=1)]
    public string password {
        get {
            return this.passwordField;
        }
        set {
            this.passwordField = value;
        }
    }
}

/// <summary>
/// SMTP settings for the fax server: port, server name and timeout, authentication protocol and
/// identity, login credentials, pop-before-SMTP timeout, message settings, domain restriction list,
/// SMTPS mode, an enable switch and proxy credentials. Value-type members each carry a Specified
/// flag, while strings, arrays and nested entries rely on null to be left out.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.17929")]
[global::System.SerializableAttribute()]
[global::System.Diagnostics.DebuggerStepThroughAttribute()]
[global::System.ComponentModel.DesignerCategoryAttribute("code")]
[global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
public class FAX_SERVER_SMTP_ENTRY {
    
    /// <summary>
    /// Gated by smtp_port_numberSpecified, so a port of 0 is only written when that flag is true.
    /// </summary>
    private int smtpPortNumberField;
    
    private bool smtpPortNumberSpecifiedField;
    
    private string smtpServerNameField;
    
    /// <summary>
    /// Gated by smtp_server_timeoutSpecified. An unset timeout and a timeout of 0 differ only
    /// through that flag.
    /// </summary>
    private int smtpServerTimeoutField;
    
    private bool smtpServerTimeoutSpecifiedField;
    
    /// <summary>
    /// Sent only when authentication_protocolSpecified is true. After a read the flag shows whether
    /// the device reported a protocol.
    /// </summary>
    private SMTP_AUTHENTICATION_PROTOCOL_TYPE authenticationProtocolField;
    
    private bool authenticationProtocolSpecifiedField;
    
    /// <summary>
    /// Paired with authenticate_asSpecified in the same way as the other optional enums here.
    /// </summary>
    private SMTP_AUTHENTICATE_AS_TYPE authenticateAsField;
    
    private bool authenticateAsSpecifiedField;
    
    /// <summary>
    /// Login user name and password are strings with no flags. Each is written only when non-null.
    /// </summary>
    private string loginUserNameField;
    
    private string loginPasswordField;
    
    /// <summary>
    /// Int gated by pop_before_smtp_timeoutSpecified. It stays 0 with the flag false when the
    /// element is absent on read.
    /// </summary>
    private int popBeforeSmtpTimeoutField;
    
    private bool popBeforeSmtpTimeoutSpecifiedField;
    
    /// <summary>
    /// Nested message settings. A null reference leaves the whole send_message_setting element out.
    /// </summary>
    private SMTP_MESSAGE_SETTING_ENTRY sendMessageSettingField;
    
    /// <summary>
    /// Sent only when domain_restriction_modeSpecified is true, independently of whether
    /// domain_name has entries.
    /// </summary>
    private EMAIL_DOMAIN_RESTRICTION_TYPE domainRestrictionModeField;
    
    private bool domainRestrictionModeSpecifiedField;
    
    /// <summary>
    /// Backing array for repeated domain_name elements. It is null when none are given.
    /// </summary>
    private string[] domainNameField;
    
    private SSL_ENCRYPTION_TYPE smtpsProtocolModeField;
    
    private bool smtpsProtocolModeSpecifiedField;
    
    private ON_OFF_TYPE enableModeField;
    
    private bool enableModeSpecifiedField;
    
    /// <summary>
    /// Declared ahead of the other members. Without Order values, the serializer's member listing
    /// decides where proxy_authentication appears in the written XML, so moving this declaration
    /// can change the element sequence.
    /// </summary>
    private PROXY_AUTHENTICATION_ENTRY proxyAuthenticationField;
    
    /// <summary>
    /// Nested user name and password entry. Null omits the element, and it has no Specified flag.
    /// </summary>
    public PROXY_AUTHENTICATION_ENTRY proxy_authentication {
        get {
            return this.proxyAuthenticationField;
        }
        set {
            this.proxyAuthenticationField = value;
        }
    }
    
    public int smtp_port_number {
        get {
            return this.smtpPortNumberField;
        }
        set {
            this.smtpPortNumberField = value;
        }
    }
    
    [global::System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool smtp_port_numberSpecified {
        get {
            return this.smtpPortNumberSpecifiedField;
        }
        set {
            this.smtpPortNumberSpecifiedField = value;
        }
    }
    
    public string smtp_server_name {
        get {
            return this.smtpServerNameField;
        }
        set {
            this.smtpServerNameField = value;
        }
    }
    
    public int smtp_server_timeout {
        get {
            return this.smtpServerTimeoutField;
        }
        set {
            this.smtpServerTimeoutField = value;
        }
    }
    
    [global::System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool smtp_server_timeoutSpecified {
        get {
            return this.smtpServerTimeoutSpecifiedField;
        }
        set {
            this.smtpServerTimeoutSpecifiedField = value;
        }
    }
    
    public SMTP_AUTHENTICATION_PROTOCOL_TYPE authentication_protocol {
        get {
            return this.authenticationProtocolField;
        }
        set {
            this.authenticationProtocolField = value;
        }
    }
    
    [global::System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool authentication_protocolSpecified {
        get {
            return this.authenticationProtocolSpecifiedField;
        }
        set {
            this.authenticationProtocolSpecifiedField = value;
        }
    }
    
    public SMTP_AUTHENTICATE_AS_TYPE authenticate_as {
        get {
            return this.authenticateAsField;
        }
        set {
            this.authenticateAsField = value;
        }
    }
    
    [global::System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool authenticate_asSpecified {
        get {
            return this.authenticateAsSpecifiedField;
        }
        set {
            this.authenticateAsSpecifiedField = value;
        }
    }
    
    public string login_user_name {
        get {
            return this.loginUserNameField;
        }
        set {
            this.loginUserNameField = value;
        }
    }
    
    public string login_password {
        get {
            return this.loginPasswordField;
        }
        set {
            this.loginPasswordField = value;
        }
    }
    
    public int pop_before_smtp_timeout {
        get {
            return this.popBeforeSmtpTimeoutField;
        }
        set {
            this.popBeforeSmtpTimeoutField = value;
        }
    }
    
    [global::System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool pop_before_smtp_timeoutSpecified {
        get {
            return this.popBeforeSmtpTimeoutSpecifiedField;
        }
        set {
            this.popBeforeSmtpTimeoutSpecifiedField = value;
        }
    }
    
    public SMTP_MESSAGE_SETTING_ENTRY send_message_setting {
        get {
            return this.sendMessageSettingField;
        }
        set {
            this.sendMessageSettingField = value;
        }
    }
    
    public EMAIL_DOMAIN_RESTRICTION_TYPE domain_restriction_mode {
        get {
            return this.domainRestrictionModeField;
        }
        set {
            this.domainRestrictionModeField = value;
        }
    }
    
    [global::System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool domain_restriction_modeSpecified {
        get {
            return this.domainRestrictionModeSpecifiedField;
        }
        set {
            this.domainRestrictionModeSpecifiedField = value;
        }
    }
    
    /// <summary>
    /// Each string becomes its own domain_name element with no wrapper. For example, three names
    /// give three sibling domain_name elements.
    /// </summary>
    [global::System.Xml.Serialization.XmlElementAttribute("domain_name")]
    public string[] domain_name {
        get {
            return this.domainNameField;
        }
        set {
            this.domainNameField = value;
        }
    }
    
    /// <summary>
    /// Gated by smtps_protocol_modeSpecified and written only when that flag is true.
    /// </summary>
    public SSL_ENCRYPTION_TYPE smtps_protocol_mode {
        get {
            return this.smtpsProtocolModeField;
        }
        set {
            this.smtpsProtocolModeField = value;
        }
    }
    
    [global::System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool smtps_protocol_modeSpecified {
        get {
            return this.smtpsProtocolModeSpecifiedField;
        }
        set {
            this.smtpsProtocolModeSpecifiedField = value;
        }
    }
    
    /// <summary>
    /// On/off switch gated by enable_modeSpecified. Assigning it alone leaves the element out of
    /// the XML.
    /// </summary>
    public ON_OFF_TYPE enable_mode {
        get {
            return this.enableModeField;
        }
        set {
            this.enableModeField = value;
        }
    }
    
    [global::System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool enable_modeSpecified {
        get {
            return this.enableModeSpecifiedField;
        }
        set {
            this.enableModeSpecifiedField = value;
        }
    }
}

/// <summary>
/// POP3 account settings for the fax server: server name, port, timeout, user name, password and an
/// APOP on/off switch. The port, timeout and switch each depend on their Specified flag to be sent.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.17929")]
[global::System.SerializableAttribute()]
[global::System.Diagnostics.DebuggerStepThroughAttribute()]
[global::System.ComponentModel.DesignerCategoryAttribute("code")]
[global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
public class FAX_SERVER_POP3_USER_ENTRY {
    
    private string serverNameField;
    
    /// <summary>
    /// Gated by port_numberSpecified. A port of 0 is only written when that flag is true.
    /// </summary>
    private int portNumberField;
    
    private bool portNumberSpecifiedField;
    
    /// <summary>
    /// Gated by timeoutSpecified. After a read, the flag distinguishes an absent timeout from one
    /// reported as 0.
    /// </summary>
    private int timeoutField;
    
    private bool timeoutSpecifiedField;
    
    /// <summary>
    /// User name and password are strings with no flags, left out when null.
    /// </summary>
    private string userNameField;
    
    private string passwordField;
    
    /// <summary>
    /// Written only when apop_modeSpecified is true.
    /// </summary>
    private ON_OFF_TYPE apopModeField;
    
    private bool apopModeSpecifiedField;
    
    public string server_name {
        get {
            return this.serverNameField;
        }
        set {
            this.serverNameField = value;
        }
    }
    
    public int port_number {
        get {
            return this.portNumberField;
        }
        set {
            this.portNumberField = value;
        }
    }
    
    [global::System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool port_numberSpecified {
        get {
            return this.portNumberSpecifiedField;
        }
        set {
            this.portNumberSpecifiedField = value;
        }
    }
    
    public int timeout {
        get {
            return this.timeoutField;
        }
        set {
            this.timeoutField = value;
        }
    }
    
    [global::System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool timeoutSpecified {
        get {
            return this.timeoutSpecifiedField;
        }
        set {
            this.timeoutSpecifiedField = value;
        }
    }
    
    public string user_name {
        get {
            return this.userNameField;
        }
        set {
            this.userNameField = value;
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
    
    public ON_OFF_TYPE apop_mode {
        get {
            return this.apopModeField;
        }
        set {
            this.apopModeField = value;
        }
    }
    
    [global::System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool apop_modeSpecified {
        get {
            return this.apopModeSpecifiedField;
        }
        set {
            this.apopModeSpecifiedField = value;
        }
    }
}

/// <summary>
/// Job division setting holding one mode value. The mode is only sent when modeSpecified is true.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.17929")]
[global::System.SerializableAttribute()]
[global::System.Diagnostics.DebuggerStepThroughAttribute()]
[global::System.ComponentModel.DesignerCategoryAttribute("code")]
[global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
public class JOB_DIVISION_SETTING_ENTRY {
    
    private JOB_DIVISION_SETTING_TYPE modeField;
    
    /// <summary>
    /// Set true together with mode for a write to include it. A read sets it only if the mode
    /// element was present.
    /// </summary>
    private bool modeSpecifiedField;
    
    public JOB_DIVISION_SETTING_TYPE mode {
        get {
            return this.modeField;
        }
        set {
            this.modeField = value;
        }
    }
    
    [global::System.Xml.Serialization.XmlIgnoreAttribute()]
    public bool modeSpecified {
        get {
            return this.modeSpecifiedField;
        }
        set {
            this.modeSpecifiedField = value;
        }
    }
}

/// <summary>
/// Answer to a job setting read. The root element is declared with an empty namespace, and the
/// result code comes back with a JOB_SETTING_ENTRY.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
[global::System.SerializableAttribute()]
[global::System.Diagnostics.DebuggerStepThroughAttribute()]
[global::System.ComponentModel.DesignerCategoryAttribute("code")]
[global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
[global::System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
public class get_job_settingResponse {
    
    private RESULT_CODE_TYPE resultField;
    
    /// <summary>
    /// Null after a read when the reply has no information element.
    /// </summary>
    private JOB_SETTING_ENTRY informationField;
    
    public RESULT_CODE_TYPE result {
        get {
            return this.resultField;
        }
        set {
            this.resultField = value;
        }
    }
    
    public JOB_SETTING_ENTRY information {
        get {
            return this.informationField;
        }
        set {
            this.informationField = value;
        }
    }
}

/// <summary>
/// Writes job settings. Type names the group and information carries the new values, under a root
/// bound to the service namespace.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
[global::System.SerializableAttribute()]
[global::System.Diagnostics.DebuggerStepThroughAttribute()]
[global::System.ComponentModel.DesignerCategoryAttribute("code")]
[global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
[global::System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting", IsNullable=false)]
public class set_job_settingRequest {
    
    /// <summary>
    /// Always serialized, since there is no typeSpecified flag to leave it out.
    /// </summary>
    private JOB_SETTING_ENTRY_TYPE typeField;
    
    /// <summary>
    /// A null entry omits the information element and sends only the type.
    /// </summary>
    private JOB_SETTING_ENTRY informationField;
    
    public JOB_SETTING_ENTRY_TYPE type {
        get {
            return this.typeField;
        }
        set {
            this.typeField = value;
        }
    }
    
    public JOB_SETTING_ENTRY information {
        get {
            return this.informationField;
        }
        set {
            this.informationField = value;
        }
    }
}

/// <summary>
/// Reply to a job setting write. Besides the result code, it can return a job entry.
/// </summary>
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
[global::System.SerializableAttribute()]
[global::System.Diagnostics.DebuggerStepThroughAttribute()]
[global::System.ComponentModel.DesignerCategoryAttribute("code")]
[global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
[global::System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
public class set_job_settingResponse {
    
    private RESULT_CODE_TYPE resultField;
    
    /// <summary>
    /// Stays null when the write reply carries no information element.
    /// </summary>
    private JOB_SETTING_ENTRY informationField;
    
    public RESULT_CODE_TYPE result {
        get {
            return this.resultField;
        }
        set {
            this.resultField = value;
        }
    }
    
    public JOB_SETTING_ENTRY information {
        get {
            return this.informationField;
        }
        set {
            this.informationField = value;
        }
    }
}
