namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public partial class OPTION_NIC_WIRELESS_LAN_SETTING_ENTRY {
        
        private OPTION_NIC_WIRELESS_LAN_AUTHENTICATION_TYPE authentication_typeField;
        
        private bool authentication_typeFieldSpecified;
        
        private WIRELESS_MODE_TYPE wireless_modeField;
        
        private bool wireless_modeFieldSpecified;
        
        private string ssidField;
        
        private int chanelField;
        
        private bool chanelFieldSpecified;
        
        private string pin_codeField;
        
        private ON_OFF_TYPE wep_modeField;
        
        private bool wep_modeFieldSpecified;
        
        private string wep_keyField;
        
        private OPTION_NIC_ENCRYPTION_ALGORITHM_TYPE encryption_algorithmField;
        
        private bool encryption_algorithmFieldSpecified;
        
        private string pre_shared_keyField;
        
        public OPTION_NIC_WIRELESS_LAN_AUTHENTICATION_TYPE authentication_type {
            get {
                return this.authentication_typeField;
            }
            set {
                this.authentication_typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool authentication_typeSpecified {
            get {
                return this.authentication_typeFieldSpecified;
            }
            set {
                this.authentication_typeFieldSpecified = value;
            }
        }
        
        public WIRELESS_MODE_TYPE wireless_mode {
            get {
                return this.wireless_modeField;
            }
            set {
                this.wireless_modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool wireless_modeSpecified {
            get {
                return this.wireless_modeFieldSpecified;
            }
            set {
                this.wireless_modeFieldSpecified = value;
            }
        }
        
        public string ssid {
            get {
                return this.ssidField;
            }
            set {
                this.ssidField = value;
            }
        }
        
        public int chanel {
            get {
                return this.chanelField;
            }
            set {
                this.chanelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool chanelSpecified {
            get {
                return this.chanelFieldSpecified;
            }
            set {
                this.chanelFieldSpecified = value;
            }
        }
        
        public string pin_code {
            get {
                return this.pin_codeField;
            }
            set {
                this.pin_codeField = value;
            }
        }
        
        public ON_OFF_TYPE wep_mode {
            get {
                return this.wep_modeField;
            }
            set {
                this.wep_modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool wep_modeSpecified {
            get {
                return this.wep_modeFieldSpecified;
            }
            set {
                this.wep_modeFieldSpecified = value;
            }
        }
        
        public string wep_key {
            get {
                return this.wep_keyField;
            }
            set {
                this.wep_keyField = value;
            }
        }
        
        public OPTION_NIC_ENCRYPTION_ALGORITHM_TYPE encryption_algorithm {
            get {
                return this.encryption_algorithmField;
            }
            set {
                this.encryption_algorithmField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool encryption_algorithmSpecified {
            get {
                return this.encryption_algorithmFieldSpecified;
            }
            set {
                this.encryption_algorithmFieldSpecified = value;
            }
        }
        
        public string pre_shared_key {
            get {
                return this.pre_shared_keyField;
            }
            set {
                this.pre_shared_keyField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public partial class OPTION_NIC_IPV6_ENTRY {
        
        private ON_OFF_TYPE protocol_modeField;
        
        private bool protocol_modeFieldSpecified;
        
        private ON_OFF_TYPE raField;
        
        private bool raFieldSpecified;
        
        private IPV6_ADDRESS_TYPE[] stateless_ip_addressField;
        
        private ON_OFF_TYPE dhcpField;
        
        private bool dhcpFieldSpecified;
        
        private IPV6_ADDRESS_TYPE ip_addressField;
        
        private IPV6_ADDRESS_TYPE linklocal_ip_addressField;
        
        private IPV6_ADDRESS_TYPE stateful_ip_addressField;
        
        private int ip_address_prefix_lengthField;
        
        private bool ip_address_prefix_lengthFieldSpecified;
        
        private IPV6_ADDRESS_TYPE default_gatewayField;

        public ON_OFF_TYPE protocol_mode {
            get {
                return this.protocol_modeField;
            }
            set {
                this.protocol_modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool protocol_modeSpecified {
            get {
                return this.protocol_modeFieldSpecified;
            }
            set {
                this.protocol_modeFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE ra {
            get {
                return this.raField;
            }
            set {
                this.raField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool raSpecified {
            get {
                return this.raFieldSpecified;
            }
            set {
                this.raFieldSpecified = value;
            }
        }
        
        public IPV6_ADDRESS_TYPE[] stateless_ip_address {
            get {
                return this.stateless_ip_addressField;
            }
            set {
                this.stateless_ip_addressField = value;
            }
        }
        
        public ON_OFF_TYPE dhcp {
            get {
                return this.dhcpField;
            }
            set {
                this.dhcpField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dhcpSpecified {
            get {
                return this.dhcpFieldSpecified;
            }
            set {
                this.dhcpFieldSpecified = value;
            }
        }
        
        public IPV6_ADDRESS_TYPE ip_address {
            get {
                return this.ip_addressField;
            }
            set {
                this.ip_addressField = value;
            }
        }
        
        public IPV6_ADDRESS_TYPE linklocal_ip_address {
            get {
                return this.linklocal_ip_addressField;
            }
            set {
                this.linklocal_ip_addressField = value;
            }
        }
        
        public IPV6_ADDRESS_TYPE stateful_ip_address {
            get {
                return this.stateful_ip_addressField;
            }
            set {
                this.stateful_ip_addressField = value;
            }
        }
        
        public int ip_address_prefix_length {
            get {
                return this.ip_address_prefix_lengthField;
            }
            set {
                this.ip_address_prefix_lengthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ip_address_prefix_lengthSpecified {
            get {
                return this.ip_address_prefix_lengthFieldSpecified;
            }
            set {
                this.ip_address_prefix_lengthFieldSpecified = value;
            }
        }
        
        public IPV6_ADDRESS_TYPE default_gateway {
            get {
                return this.default_gatewayField;
            }
            set {
                this.default_gatewayField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public partial class OPTION_NIC_IPV4_ENTRY {
        
        private ON_OFF_TYPE dhcpField;
        
        private bool dhcpFieldSpecified;
        
        private ON_OFF_TYPE auto_ipField;
        
        private bool auto_ipFieldSpecified;
        
        private IPV4_ADDRESS_TYPE ip_addressField;
        
        private IPV4_ADDRESS_TYPE subnet_maskField;
        
        private IPV4_ADDRESS_TYPE default_gatewayField;
        
        private ON_OFF_TYPE bonjourField;
        
        private bool bonjourFieldSpecified;
        
        public ON_OFF_TYPE dhcp {
            get {
                return this.dhcpField;
            }
            set {
                this.dhcpField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dhcpSpecified {
            get {
                return this.dhcpFieldSpecified;
            }
            set {
                this.dhcpFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE auto_ip {
            get {
                return this.auto_ipField;
            }
            set {
                this.auto_ipField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool auto_ipSpecified {
            get {
                return this.auto_ipFieldSpecified;
            }
            set {
                this.auto_ipFieldSpecified = value;
            }
        }
        
        public IPV4_ADDRESS_TYPE ip_address {
            get {
                return this.ip_addressField;
            }
            set {
                this.ip_addressField = value;
            }
        }
        
        public IPV4_ADDRESS_TYPE subnet_mask {
            get {
                return this.subnet_maskField;
            }
            set {
                this.subnet_maskField = value;
            }
        }
        
        public IPV4_ADDRESS_TYPE default_gateway {
            get {
                return this.default_gatewayField;
            }
            set {
                this.default_gatewayField = value;
            }
        }
        
        public ON_OFF_TYPE bonjour {
            get {
                return this.bonjourField;
            }
            set {
                this.bonjourField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool bonjourSpecified {
            get {
                return this.bonjourFieldSpecified;
            }
            set {
                this.bonjourFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public partial class WIRED_LAN_SETTING_ENTRY {
        
        private OPTION_NIC_ETHER_MODE_TYPE lan_interfaceField;
        
        private bool lan_interfaceFieldSpecified;
        
        public OPTION_NIC_ETHER_MODE_TYPE lan_interface {
            get {
                return this.lan_interfaceField;
            }
            set {
                this.lan_interfaceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool lan_interfaceSpecified {
            get {
                return this.lan_interfaceFieldSpecified;
            }
            set {
                this.lan_interfaceFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public partial class OPTION_NIC_ENTRY {
        
        private WIRED_LAN_SETTING_ENTRY wired_lan_settingField;
        
        private ON_OFF_TYPE protocol_modeField;
        
        private bool protocol_modeFieldSpecified;
        
        private string host_nameField;
        
        private OPTION_NIC_IPV4_ENTRY ipv4Field;
        
        private OPTION_NIC_IPV6_ENTRY ipv6Field;
        
        private ON_OFF_TYPE netwareField;
        
        private bool netwareFieldSpecified;
        
        private ON_OFF_TYPE appletalkField;
        
        private bool appletalkFieldSpecified;
        
        private ON_OFF_TYPE ipsecField;
        
        private bool ipsecFieldSpecified;
        
        private ON_OFF_TYPE mac_address_filterField;
        
        private bool mac_address_filterFieldSpecified;
        
        private OPTION_NIC_WIRELESS_LAN_SETTING_ENTRY wireless_lan_settingField;
        
        private OPTION_NIC_WIFI_DIRECT_SETTING_ENTRY wifi_direct_settingField;
        
        public WIRED_LAN_SETTING_ENTRY wired_lan_setting {
            get {
                return this.wired_lan_settingField;
            }
            set {
                this.wired_lan_settingField = value;
            }
        }
        
        public ON_OFF_TYPE protocol_mode {
            get {
                return this.protocol_modeField;
            }
            set {
                this.protocol_modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool protocol_modeSpecified {
            get {
                return this.protocol_modeFieldSpecified;
            }
            set {
                this.protocol_modeFieldSpecified = value;
            }
        }
        
        public string host_name {
            get {
                return this.host_nameField;
            }
            set {
                this.host_nameField = value;
            }
        }
        
        public OPTION_NIC_IPV4_ENTRY ipv4 {
            get {
                return this.ipv4Field;
            }
            set {
                this.ipv4Field = value;
            }
        }
        
        public OPTION_NIC_IPV6_ENTRY ipv6 {
            get {
                return this.ipv6Field;
            }
            set {
                this.ipv6Field = value;
            }
        }
        
        public ON_OFF_TYPE netware {
            get {
                return this.netwareField;
            }
            set {
                this.netwareField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool netwareSpecified {
            get {
                return this.netwareFieldSpecified;
            }
            set {
                this.netwareFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE appletalk {
            get {
                return this.appletalkField;
            }
            set {
                this.appletalkField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool appletalkSpecified {
            get {
                return this.appletalkFieldSpecified;
            }
            set {
                this.appletalkFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE ipsec {
            get {
                return this.ipsecField;
            }
            set {
                this.ipsecField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ipsecSpecified {
            get {
                return this.ipsecFieldSpecified;
            }
            set {
                this.ipsecFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE mac_address_filter {
            get {
                return this.mac_address_filterField;
            }
            set {
                this.mac_address_filterField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool mac_address_filterSpecified {
            get {
                return this.mac_address_filterFieldSpecified;
            }
            set {
                this.mac_address_filterFieldSpecified = value;
            }
        }
        
        public OPTION_NIC_WIRELESS_LAN_SETTING_ENTRY wireless_lan_setting {
            get {
                return this.wireless_lan_settingField;
            }
            set {
                this.wireless_lan_settingField = value;
            }
        }
        
        public OPTION_NIC_WIFI_DIRECT_SETTING_ENTRY wifi_direct_setting {
            get {
                return this.wifi_direct_settingField;
            }
            set {
                this.wifi_direct_settingField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public partial class CONFIDENTIAL_DOCUMENT_DETECTION_SETTING_CAPABILITY_ENTRY {
        
        private CONFIDENTIAL_DOCUMENT_DETECTION_TYPE_CAPABILITY_ENTRY modeField;
        
        private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY passwordField;
        
        private DETECT_CHARACTER_KIND_CAPABILITY_ENTRY detect_character_kindField;
        
        private DISPLAY_LANGUAGE_TYPE_CAPABILITY_ENTRY detect_character_languageField;
        
        private DETECT_CHARACTER_KIND_CAPABILITY_ENTRY detect_character_kind_header_footerField;
        
        private DISPLAY_LANGUAGE_TYPE_CAPABILITY_ENTRY detect_character_language_header_footerField;
        
        private DETECT_CHARACTER_POSITON_TYPE_CAPABILITY_ENTRY detect_position_header_footerField;
        
        private REGISTER_CHARACTER_HEADER_FOOTER_CAPABILITY_ENTRY register_character_header_footerField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public CONFIDENTIAL_DOCUMENT_DETECTION_TYPE_CAPABILITY_ENTRY mode {
            get {
                return this.modeField;
            }
            set {
                this.modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public DETECT_CHARACTER_KIND_CAPABILITY_ENTRY detect_character_kind {
            get {
                return this.detect_character_kindField;
            }
            set {
                this.detect_character_kindField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public DISPLAY_LANGUAGE_TYPE_CAPABILITY_ENTRY detect_character_language {
            get {
                return this.detect_character_languageField;
            }
            set {
                this.detect_character_languageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public DETECT_CHARACTER_KIND_CAPABILITY_ENTRY detect_character_kind_header_footer {
            get {
                return this.detect_character_kind_header_footerField;
            }
            set {
                this.detect_character_kind_header_footerField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public DISPLAY_LANGUAGE_TYPE_CAPABILITY_ENTRY detect_character_language_header_footer {
            get {
                return this.detect_character_language_header_footerField;
            }
            set {
                this.detect_character_language_header_footerField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public DETECT_CHARACTER_POSITON_TYPE_CAPABILITY_ENTRY detect_position_header_footer {
            get {
                return this.detect_position_header_footerField;
            }
            set {
                this.detect_position_header_footerField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public REGISTER_CHARACTER_HEADER_FOOTER_CAPABILITY_ENTRY register_character_header_footer {
            get {
                return this.register_character_header_footerField;
            }
            set {
                this.register_character_header_footerField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public partial class CONFIDENTIAL_DOCUMENT_DETECTION_TYPE_CAPABILITY_ENTRY {
        
        private CONFIDENTIAL_DOCUMENT_DETECTION_TYPE[] confidential_document_detectionField;
        
        private READ_WRITE_TYPE read_writeField;
        
        [System.Xml.Serialization.XmlElementAttribute("confidential_document_detection", Order=0)]
        public CONFIDENTIAL_DOCUMENT_DETECTION_TYPE[] confidential_document_detection {
            get {
                return this.confidential_document_detectionField;
            }
            set {
                this.confidential_document_detectionField = value;
            }
        }
        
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public partial class DETECT_CHARACTER_KIND_CAPABILITY_ENTRY {
        
        private DETECT_CHARACTER_SETTING_CAPABILITY_ENTRY string1Field;
        
        private DETECT_CHARACTER_SETTING_CAPABILITY_ENTRY string2Field;
        
        private DETECT_CHARACTER_SETTING_CAPABILITY_ENTRY string3Field;
        
        private DETECT_CHARACTER_SETTING_CAPABILITY_ENTRY string4Field;
        
        private DETECT_CHARACTER_SETTING_CAPABILITY_ENTRY string5Field;
        
        private DETECT_CHARACTER_SETTING_CAPABILITY_ENTRY string6Field;
        
        private DETECT_CHARACTER_SETTING_CAPABILITY_ENTRY string7Field;
        
        private DETECT_CHARACTER_SETTING_CAPABILITY_ENTRY string8Field;
        
        private DETECT_CHARACTER_SETTING_CAPABILITY_ENTRY string9Field;
        
        private DETECT_CHARACTER_SETTING_CAPABILITY_ENTRY string10Field;
        
        private DETECT_CHARACTER_SETTING_CAPABILITY_ENTRY string11Field;
        
        private DETECT_CHARACTER_SETTING_CAPABILITY_ENTRY string12Field;
        
        private DETECT_CHARACTER_SETTING_CAPABILITY_ENTRY string13Field;
        
        private DETECT_CHARACTER_SETTING_CAPABILITY_ENTRY string14Field;
        
        private DETECT_CHARACTER_SETTING_CAPABILITY_ENTRY string15Field;
        
        private DETECT_CHARACTER_SETTING_CAPABILITY_ENTRY string16Field;
        
        private DETECT_CHARACTER_SETTING_CAPABILITY_ENTRY string_ocr1Field;
        
        private DETECT_CHARACTER_SETTING_CAPABILITY_ENTRY string_ocr2Field;
        
        private DETECT_CHARACTER_SETTING_CAPABILITY_ENTRY string_ocr3Field;
        
        private DETECT_CHARACTER_SETTING_CAPABILITY_ENTRY string_ocr4Field;
        
        private DETECT_CHARACTER_SETTING_CAPABILITY_ENTRY string_ocr5Field;
        
        private DETECT_CHARACTER_SETTING_CAPABILITY_ENTRY string_ai1Field;
        
        private DETECT_CHARACTER_SETTING_CAPABILITY_ENTRY string_ai2Field;
        
        private DETECT_CHARACTER_SETTING_CAPABILITY_ENTRY string_ai3Field;
        
        private DETECT_CHARACTER_SETTING_CAPABILITY_ENTRY string_ai4Field;
        
        private DETECT_CHARACTER_SETTING_CAPABILITY_ENTRY string_ai5Field;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public DETECT_CHARACTER_SETTING_CAPABILITY_ENTRY string1 {
            get {
                return this.string1Field;
            }
            set {
                this.string1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public DETECT_CHARACTER_SETTING_CAPABILITY_ENTRY string2 {
            get {
                return this.string2Field;
            }
            set {
                this.string2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public DETECT_CHARACTER_SETTING_CAPABILITY_ENTRY string3 {
            get {
                return this.string3Field;
            }
            set {
                this.string3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public DETECT_CHARACTER_SETTING_CAPABILITY_ENTRY string4 {
            get {
                return this.string4Field;
            }
            set {
                this.string4Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public DETECT_CHARACTER_SETTING_CAPABILITY_ENTRY string5 {
            get {
                return this.string5Field;
            }
            set {
                this.string5Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public DETECT_CHARACTER_SETTING_CAPABILITY_ENTRY string6 {
            get {
                return this.string6Field;
            }
            set {
                this.string6Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public DETECT_CHARACTER_SETTING_CAPABILITY_ENTRY string7 {
            get {
                return this.string7Field;
            }
            set {
                this.string7Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public DETECT_CHARACTER_SETTING_CAPABILITY_ENTRY string8 {
            get {
                return this.string8Field;
            }
            set {
                this.string8Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public DETECT_CHARACTER_SETTING_CAPABILITY_ENTRY string9 {
            get {
                return this.string9Field;
            }
            set {
                this.string9Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public DETECT_CHARACTER_SETTING_CAPABILITY_ENTRY string10 {
            get {
                return this.string10Field;
            }
            set {
                this.string10Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public DETECT_CHARACTER_SETTING_CAPABILITY_ENTRY string11 {
            get {
                return this.string11Field;
            }
            set {
                this.string11Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public DETECT_CHARACTER_SETTING_CAPABILITY_ENTRY string12 {
            get {
                return this.string12Field;
            }
            set {
                this.string12Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public DETECT_CHARACTER_SETTING_CAPABILITY_ENTRY string13 {
            get {
                return this.string13Field;
            }
            set {
                this.string13Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public DETECT_CHARACTER_SETTING_CAPABILITY_ENTRY string14 {
            get {
                return this.string14Field;
            }
            set {
                this.string14Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=14)]
        public DETECT_CHARACTER_SETTING_CAPABILITY_ENTRY string15 {
            get {
                return this.string15Field;
            }
            set {
                this.string15Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=15)]
        public DETECT_CHARACTER_SETTING_CAPABILITY_ENTRY string16 {
            get {
                return this.string16Field;
            }
            set {
                this.string16Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=16)]
        public DETECT_CHARACTER_SETTING_CAPABILITY_ENTRY string_ocr1 {
            get {
                return this.string_ocr1Field;
            }
            set {
                this.string_ocr1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=17)]
        public DETECT_CHARACTER_SETTING_CAPABILITY_ENTRY string_ocr2 {
            get {
                return this.string_ocr2Field;
            }
            set {
                this.string_ocr2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=18)]
        public DETECT_CHARACTER_SETTING_CAPABILITY_ENTRY string_ocr3 {
            get {
                return this.string_ocr3Field;
            }
            set {
                this.string_ocr3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=19)]
        public DETECT_CHARACTER_SETTING_CAPABILITY_ENTRY string_ocr4 {
            get {
                return this.string_ocr4Field;
            }
            set {
                this.string_ocr4Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=20)]
        public DETECT_CHARACTER_SETTING_CAPABILITY_ENTRY string_ocr5 {
            get {
                return this.string_ocr5Field;
            }
            set {
                this.string_ocr5Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=21)]
        public DETECT_CHARACTER_SETTING_CAPABILITY_ENTRY string_ai1 {
            get {
                return this.string_ai1Field;
            }
            set {
                this.string_ai1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=22)]
        public DETECT_CHARACTER_SETTING_CAPABILITY_ENTRY string_ai2 {
            get {
                return this.string_ai2Field;
            }
            set {
                this.string_ai2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=23)]
        public DETECT_CHARACTER_SETTING_CAPABILITY_ENTRY string_ai3 {
            get {
                return this.string_ai3Field;
            }
            set {
                this.string_ai3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=24)]
        public DETECT_CHARACTER_SETTING_CAPABILITY_ENTRY string_ai4 {
            get {
                return this.string_ai4Field;
            }
            set {
                this.string_ai4Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=25)]
        public DETECT_CHARACTER_SETTING_CAPABILITY_ENTRY string_ai5 {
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
    public partial class DETECT_CHARACTER_POSITON_TYPE_CAPABILITY_ENTRY {
        
        private DETECT_CHARACTER_POSITON_TYPE[] detect_character_positonField;
        
        private READ_WRITE_TYPE read_writeField;
        
        private int max_occurrenceField;
        
        [System.Xml.Serialization.XmlElementAttribute("detect_character_positon", Order=0)]
        public DETECT_CHARACTER_POSITON_TYPE[] detect_character_positon {
            get {
                return this.detect_character_positonField;
            }
            set {
                this.detect_character_positonField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public READ_WRITE_TYPE read_write {
            get {
                return this.read_writeField;
            }
            set {
                this.read_writeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public int max_occurrence {
            get {
                return this.max_occurrenceField;
            }
            set {
                this.max_occurrenceField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public partial class REGISTER_CHARACTER_HEADER_FOOTER_CAPABILITY_ENTRY {
        
        private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY character_1Field;
        
        private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY character_2Field;
        
        private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY character_3Field;
        
        private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY character_4Field;
        
        private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY character_5Field;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY character_1 {
            get {
                return this.character_1Field;
            }
            set {
                this.character_1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY character_2 {
            get {
                return this.character_2Field;
            }
            set {
                this.character_2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY character_3 {
            get {
                return this.character_3Field;
            }
            set {
                this.character_3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY character_4 {
            get {
                return this.character_4Field;
            }
            set {
                this.character_4Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY character_5 {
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
    public partial class DETECT_CHARACTER_SETTING_CAPABILITY_ENTRY {
        
        private ON_OFF_TYPE_CAPABILITY_ENTRY modeField;
        
        private DETECTION_SENSITIVITY_LEVEL_TYPE_CAPABILITY_ENTRY sensitivityField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ON_OFF_TYPE_CAPABILITY_ENTRY mode {
            get {
                return this.modeField;
            }
            set {
                this.modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public DETECTION_SENSITIVITY_LEVEL_TYPE_CAPABILITY_ENTRY sensitivity {
            get {
                return this.sensitivityField;
            }
            set {
                this.sensitivityField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public partial class DETECTION_SENSITIVITY_LEVEL_TYPE_CAPABILITY_ENTRY {
        
        private DETECTION_SENSITIVITY_LEVEL_TYPE[] detection_sensitivity_levelField;
        
        private READ_WRITE_TYPE read_writeField;
        
        [System.Xml.Serialization.XmlElementAttribute("detection_sensitivity_level", Order=0)]
        public DETECTION_SENSITIVITY_LEVEL_TYPE[] detection_sensitivity_level {
            get {
                return this.detection_sensitivity_levelField;
            }
            set {
                this.detection_sensitivity_levelField = value;
            }
        }
        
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
}
