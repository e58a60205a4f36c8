namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public partial class IPV6_ENTRY
    {
        private ON_OFF_TYPE protocol_modeField;

        private bool protocol_modeFieldSpecified;

        private IPV6_ADDRESS_TYPE manual_ip_addressField;

        private int manual_ip_address_prefix_lengthField;

        private bool manual_ip_address_prefix_lengthFieldSpecified;

        private IPV6_ADDRESS_TYPE linklocal_ip_addressField;

        private IPV6_ADDRESS_TYPE[] stateless_ip_addressField;

        private int[] stateless_ip_address_prefix_lengthField;

        private IPV6_ADDRESS_TYPE stateful_ip_addressField;

        private int stateful_ip_address_prefix_lengthField;

        private bool stateful_ip_address_prefix_lengthFieldSpecified;

        private ON_OFF_TYPE raField;

        private bool raFieldSpecified;

        private IPV6_ADDRESS_TYPE default_gatewayField;

        private ON_OFF_TYPE dhcpField;

        private bool dhcpFieldSpecified;

        private string domain_nameField;

        private ON_OFF_TYPE is_use_dns_server_from_dhcpField;

        private bool is_use_dns_server_from_dhcpFieldSpecified;

        private IPV6_ADDRESS_TYPE primary_dns_serverField;

        private IPV6_ADDRESS_TYPE secoundary_dns_serverField;

        private ON_OFF_TYPE dns_search_suffix_configuration_optionsField;

        private bool dns_search_suffix_configuration_optionsFieldSpecified;

        private string primary_dns_search_suffixField;

        private string secoundary_dns_search_suffixField;

        private ON_OFF_TYPE is_use_host_name_from_dhcpField;

        private bool is_use_host_name_from_dhcpFieldSpecified;

        private ON_OFF_TYPE protocol_mode_for_wirelessField;

        private bool protocol_mode_for_wirelessFieldSpecified;

        private IPV6_ADDRESS_TYPE manual_ip_address_for_wirelessField;

        private int manual_ip_address_prefix_length_for_wirelessField;

        private bool manual_ip_address_prefix_length_for_wirelessFieldSpecified;

        private ON_OFF_TYPE ra_for_wirelessField;

        private bool ra_for_wirelessFieldSpecified;

        private ON_OFF_TYPE dhcp_for_wirelessField;

        private bool dhcp_for_wirelessFieldSpecified;

        private string domain_name_for_wirelessField;

        private ON_OFF_TYPE ip_filter_modeField;

        private bool ip_filter_modeFieldSpecified;

        private ON_OFF_TYPE is_use_dns_server_from_dhcp_for_wirelessField;

        private bool is_use_dns_server_from_dhcp_for_wirelessFieldSpecified;

        private IPV6_ADDRESS_TYPE primary_dns_server_for_wirelessField;

        private IPV6_ADDRESS_TYPE secoundary_dns_server_for_wirelessField;

        private ON_OFF_TYPE dns_search_suffix_configuration_options_for_wirelessField;

        private bool dns_search_suffix_configuration_options_for_wirelessFieldSpecified;

        private string primary_dns_search_suffix_for_wirelessField;

        private string secoundary_dns_search_suffix_for_wirelessField;

        private ON_OFF_TYPE always_allow_icmpField;

        private bool always_allow_icmpFieldSpecified;

        private IP_FILTER_TYPE ip_filter_typeField;

        private bool ip_filter_typeFieldSpecified;

        private DNS_OVER_TLS_TYPE dns_over_tlsField;

        private bool dns_over_tlsFieldSpecified;

        private DNS_OVER_TLS_TYPE dns_over_tls_for_wirelessField;

        private bool dns_over_tls_for_wirelessFieldSpecified;

        private SERVER_CERTIFICATE_VALIDATION_SETTING_ENTRY certificate_validation_settingField;

        private SERVER_CERTIFICATE_VALIDATION_SETTING_ENTRY certificate_validation_setting_for_wirelessField;

        [System.Xml.Serialization.XmlElementAttribute()]
        public ON_OFF_TYPE always_allow_icmp
        {
            get
            {
                return this.always_allow_icmpField;
            }
            set
            {
                this.always_allow_icmpField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool always_allow_icmpSpecified
        {
            get
            {
                return this.always_allow_icmpFieldSpecified;
            }
            set
            {
                this.always_allow_icmpFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute()]
        public IP_FILTER_TYPE ip_filter_type
        {
            get
            {
                return this.ip_filter_typeField;
            }
            set
            {
                this.ip_filter_typeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ip_filter_typeSpecified
        {
            get
            {
                return this.ip_filter_typeFieldSpecified;
            }
            set
            {
                this.ip_filter_typeFieldSpecified = value;
            }
        }

        public ON_OFF_TYPE protocol_mode
        {
            get
            {
                return this.protocol_modeField;
            }
            set
            {
                this.protocol_modeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool protocol_modeSpecified
        {
            get
            {
                return this.protocol_modeFieldSpecified;
            }
            set
            {
                this.protocol_modeFieldSpecified = value;
            }
        }

        public IPV6_ADDRESS_TYPE manual_ip_address
        {
            get
            {
                return this.manual_ip_addressField;
            }
            set
            {
                this.manual_ip_addressField = value;
            }
        }

        public int manual_ip_address_prefix_length
        {
            get
            {
                return this.manual_ip_address_prefix_lengthField;
            }
            set
            {
                this.manual_ip_address_prefix_lengthField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool manual_ip_address_prefix_lengthSpecified
        {
            get
            {
                return this.manual_ip_address_prefix_lengthFieldSpecified;
            }
            set
            {
                this.manual_ip_address_prefix_lengthFieldSpecified = value;
            }
        }

        public IPV6_ADDRESS_TYPE linklocal_ip_address
        {
            get
            {
                return this.linklocal_ip_addressField;
            }
            set
            {
                this.linklocal_ip_addressField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("stateless_ip_address")]
        public IPV6_ADDRESS_TYPE[] stateless_ip_address
        {
            get
            {
                return this.stateless_ip_addressField;
            }
            set
            {
                this.stateless_ip_addressField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("stateless_ip_address_prefix_length")]
        public int[] stateless_ip_address_prefix_length
        {
            get
            {
                return this.stateless_ip_address_prefix_lengthField;
            }
            set
            {
                this.stateless_ip_address_prefix_lengthField = value;
            }
        }

        public IPV6_ADDRESS_TYPE stateful_ip_address
        {
            get
            {
                return this.stateful_ip_addressField;
            }
            set
            {
                this.stateful_ip_addressField = value;
            }
        }

        public int stateful_ip_address_prefix_length
        {
            get
            {
                return this.stateful_ip_address_prefix_lengthField;
            }
            set
            {
                this.stateful_ip_address_prefix_lengthField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool stateful_ip_address_prefix_lengthSpecified
        {
            get
            {
                return this.stateful_ip_address_prefix_lengthFieldSpecified;
            }
            set
            {
                this.stateful_ip_address_prefix_lengthFieldSpecified = value;
            }
        }

        public ON_OFF_TYPE ra
        {
            get
            {
                return this.raField;
            }
            set
            {
                this.raField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool raSpecified
        {
            get
            {
                return this.raFieldSpecified;
            }
            set
            {
                this.raFieldSpecified = value;
            }
        }

        public IPV6_ADDRESS_TYPE default_gateway
        {
            get
            {
                return this.default_gatewayField;
            }
            set
            {
                this.default_gatewayField = value;
            }
        }

        public ON_OFF_TYPE dhcp
        {
            get
            {
                return this.dhcpField;
            }
            set
            {
                this.dhcpField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dhcpSpecified
        {
            get
            {
                return this.dhcpFieldSpecified;
            }
            set
            {
                this.dhcpFieldSpecified = value;
            }
        }

        public string domain_name
        {
            get
            {
                return this.domain_nameField;
            }
            set
            {
                this.domain_nameField = value;
            }
        }

        public ON_OFF_TYPE is_use_dns_server_from_dhcp
        {
            get
            {
                return this.is_use_dns_server_from_dhcpField;
            }
            set
            {
                this.is_use_dns_server_from_dhcpField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool is_use_dns_server_from_dhcpSpecified
        {
            get
            {
                return this.is_use_dns_server_from_dhcpFieldSpecified;
            }
            set
            {
                this.is_use_dns_server_from_dhcpFieldSpecified = value;
            }
        }

        public IPV6_ADDRESS_TYPE primary_dns_server
        {
            get
            {
                return this.primary_dns_serverField;
            }
            set
            {
                this.primary_dns_serverField = value;
            }
        }

        public IPV6_ADDRESS_TYPE secoundary_dns_server
        {
            get
            {
                return this.secoundary_dns_serverField;
            }
            set
            {
                this.secoundary_dns_serverField = value;
            }
        }

        public ON_OFF_TYPE dns_search_suffix_configuration_options
        {
            get
            {
                return this.dns_search_suffix_configuration_optionsField;
            }
            set
            {
                this.dns_search_suffix_configuration_optionsField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dns_search_suffix_configuration_optionsSpecified
        {
            get
            {
                return this.dns_search_suffix_configuration_optionsFieldSpecified;
            }
            set
            {
                this.dns_search_suffix_configuration_optionsFieldSpecified = value;
            }
        }

        public string primary_dns_search_suffix
        {
            get
            {
                return this.primary_dns_search_suffixField;
            }
            set
            {
                this.primary_dns_search_suffixField = value;
            }
        }

        public string secoundary_dns_search_suffix
        {
            get
            {
                return this.secoundary_dns_search_suffixField;
            }
            set
            {
                this.secoundary_dns_search_suffixField = value;
            }
        }

        public ON_OFF_TYPE is_use_host_name_from_dhcp
        {
            get
            {
                return this.is_use_host_name_from_dhcpField;
            }
            set
            {
                this.is_use_host_name_from_dhcpField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool is_use_host_name_from_dhcpSpecified
        {
            get
            {
                return this.is_use_host_name_from_dhcpFieldSpecified;
            }
            set
            {
                this.is_use_host_name_from_dhcpFieldSpecified = value;
            }
        }

        public ON_OFF_TYPE protocol_mode_for_wireless
        {
            get
            {
                return this.protocol_mode_for_wirelessField;
            }
            set
            {
                this.protocol_mode_for_wirelessField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool protocol_mode_for_wirelessSpecified
        {
            get
            {
                return this.protocol_mode_for_wirelessFieldSpecified;
            }
            set
            {
                this.protocol_mode_for_wirelessFieldSpecified = value;
            }
        }

        public IPV6_ADDRESS_TYPE manual_ip_address_for_wireless
        {
            get
            {
                return this.manual_ip_address_for_wirelessField;
            }
            set
            {
                this.manual_ip_address_for_wirelessField = value;
            }
        }

        public int manual_ip_address_prefix_length_for_wireless
        {
            get
            {
                return this.manual_ip_address_prefix_length_for_wirelessField;
            }
            set
            {
                this.manual_ip_address_prefix_length_for_wirelessField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool manual_ip_address_prefix_length_for_wirelessSpecified
        {
            get
            {
                return this.manual_ip_address_prefix_length_for_wirelessFieldSpecified;
            }
            set
            {
                this.manual_ip_address_prefix_length_for_wirelessFieldSpecified = value;
            }
        }

        public ON_OFF_TYPE ra_for_wireless
        {
            get
            {
                return this.ra_for_wirelessField;
            }
            set
            {
                this.ra_for_wirelessField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ra_for_wirelessSpecified
        {
            get
            {
                return this.ra_for_wirelessFieldSpecified;
            }
            set
            {
                this.ra_for_wirelessFieldSpecified = value;
            }
        }

        public ON_OFF_TYPE dhcp_for_wireless
        {
            get
            {
                return this.dhcp_for_wirelessField;
            }
            set
            {
                this.dhcp_for_wirelessField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dhcp_for_wirelessSpecified
        {
            get
            {
                return this.dhcp_for_wirelessFieldSpecified;
            }
            set
            {
                this.dhcp_for_wirelessFieldSpecified = value;
            }
        }

        public string domain_name_for_wireless
        {
            get
            {
                return this.domain_name_for_wirelessField;
            }
            set
            {
                this.domain_name_for_wirelessField = value;
            }
        }

        public ON_OFF_TYPE ip_filter_mode
        {
            get
            {
                return this.ip_filter_modeField;
            }
            set
            {
                this.ip_filter_modeField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ip_filter_modeSpecified
        {
            get
            {
                return this.ip_filter_modeFieldSpecified;
            }
            set
            {
                this.ip_filter_modeFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute()]
        public ON_OFF_TYPE is_use_dns_server_from_dhcp_for_wireless
        {
            get
            {
                return this.is_use_dns_server_from_dhcp_for_wirelessField;
            }
            set
            {
                this.is_use_dns_server_from_dhcp_for_wirelessField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool is_use_dns_server_from_dhcp_for_wirelessSpecified
        {
            get
            {
                return this.is_use_dns_server_from_dhcp_for_wirelessFieldSpecified;
            }
            set
            {
                this.is_use_dns_server_from_dhcp_for_wirelessFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute()]
        public IPV6_ADDRESS_TYPE primary_dns_server_for_wireless
        {
            get
            {
                return this.primary_dns_server_for_wirelessField;
            }
            set
            {
                this.primary_dns_server_for_wirelessField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute()]
        public IPV6_ADDRESS_TYPE secoundary_dns_server_for_wireless
        {
            get
            {
                return this.secoundary_dns_server_for_wirelessField;
            }
            set
            {
                this.secoundary_dns_server_for_wirelessField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute()]
        public ON_OFF_TYPE dns_search_suffix_configuration_options_for_wireless
        {
            get
            {
                return this.dns_search_suffix_configuration_options_for_wirelessField;
            }
            set
            {
                this.dns_search_suffix_configuration_options_for_wirelessField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dns_search_suffix_configuration_options_for_wirelessSpecified
        {
            get
            {
                return this.dns_search_suffix_configuration_options_for_wirelessFieldSpecified;
            }
            set
            {
                this.dns_search_suffix_configuration_options_for_wirelessFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute()]
        public string primary_dns_search_suffix_for_wireless
        {
            get
            {
                return this.primary_dns_search_suffix_for_wirelessField;
            }
            set
            {
                this.primary_dns_search_suffix_for_wirelessField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute()]
        public string secoundary_dns_search_suffix_for_wireless
        {
            get
            {
                return this.secoundary_dns_search_suffix_for_wirelessField;
            }
            set
            {
                this.secoundary_dns_search_suffix_for_wirelessField = value;
            }
        }

        public DNS_OVER_TLS_TYPE dns_over_tls
        {
            get
            {
                return this.dns_over_tlsField;
            }
            set
            {
                this.dns_over_tlsField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dns_over_tlsSpecified
        {
            get
            {
                return this.dns_over_tlsFieldSpecified;
            }
            set
            {
                this.dns_over_tlsFieldSpecified = value;
            }
        }

        public DNS_OVER_TLS_TYPE dns_over_tls_for_wireless
        {
            get
            {
                return this.dns_over_tls_for_wirelessField;
            }
            set
            {
                this.dns_over_tls_for_wirelessField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dns_over_tls_for_wirelessSpecified
        {
            get
            {
                return this.dns_over_tls_for_wirelessFieldSpecified;
            }
            set
            {
                this.dns_over_tls_for_wirelessFieldSpecified = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute()]
        public SERVER_CERTIFICATE_VALIDATION_SETTING_ENTRY certificate_validation_setting
        {
            get
            {
                return this.certificate_validation_settingField;
            }
            set
            {
                this.certificate_validation_settingField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute()]
        public SERVER_CERTIFICATE_VALIDATION_SETTING_ENTRY certificate_validation_setting_for_wireless
        {
            get
            {
                return this.certificate_validation_setting_for_wirelessField;
            }
            set
            {
                this.certificate_validation_setting_for_wirelessField = value;
            }
        }
    }
}
