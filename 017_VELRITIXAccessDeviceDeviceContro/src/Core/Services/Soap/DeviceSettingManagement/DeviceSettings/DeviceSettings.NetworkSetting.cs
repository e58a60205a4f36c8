namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings {
    using System.Xml.Serialization;


    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public class IPV4_ENTRY {
        
        private ON_OFF_TYPE always_allow_icmpField;

        private bool always_allow_icmpFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute()]
        public ON_OFF_TYPE always_allow_icmp {
            get {
                return always_allow_icmpField;
            }
            set {
                always_allow_icmpField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool always_allow_icmpSpecified {
            get {
                return always_allow_icmpFieldSpecified;
            }
            set {
                always_allow_icmpFieldSpecified = value;
            }
        }
        
        private IP_FILTER_TYPE ip_filter_typeField;

        private bool ip_filter_typeFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute()]
        public IP_FILTER_TYPE ip_filter_type {
            get {
                return ip_filter_typeField;
            }
            set {
                ip_filter_typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ip_filter_typeSpecified {
            get {
                return ip_filter_typeFieldSpecified;
            }
            set {
                ip_filter_typeFieldSpecified = value;
            }
        }
        
        private ON_OFF_TYPE dhcpField;

        private bool dhcpFieldSpecified;
        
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
                return dhcpFieldSpecified;
            }
            set {
                dhcpFieldSpecified = value;
            }
        }
        
        private IPV4_ADDRESS_TYPE ip_addressField;

        public IPV4_ADDRESS_TYPE ip_address {
            get {
                return ip_addressField;
            }
            set {
                ip_addressField = value;
            }
        }
        
        private IPV4_ADDRESS_TYPE subnet_maskField;

        public IPV4_ADDRESS_TYPE subnet_mask {
            get {
                return subnet_maskField;
            }
            set {
                subnet_maskField = value;
            }
        }
        
        private IPV4_ADDRESS_TYPE default_gatewayField;

        public IPV4_ADDRESS_TYPE default_gateway {
            get {
                return default_gatewayField;
            }
            set {
                default_gatewayField = value;
            }
        }
        
        private string domain_nameField;

        public string domain_name {
            get {
                return domain_nameField;
            }
            set {
                domain_nameField = value;
            }
        }
        
        private ON_OFF_TYPE is_use_dns_server_from_dhcpField;

        private bool is_use_dns_server_from_dhcpFieldSpecified;
        
        public ON_OFF_TYPE is_use_dns_server_from_dhcp {
            get {
                return is_use_dns_server_from_dhcpField;
            }
            set {
                is_use_dns_server_from_dhcpField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool is_use_dns_server_from_dhcpSpecified {
            get {
                return is_use_dns_server_from_dhcpFieldSpecified;
            }
            set {
                is_use_dns_server_from_dhcpFieldSpecified = value;
            }
        }
        
        private IPV4_ADDRESS_TYPE primary_dns_serverField;

        public IPV4_ADDRESS_TYPE primary_dns_server {
            get {
                return primary_dns_serverField;
            }
            set {
                primary_dns_serverField = value;
            }
        }
        
        private IPV4_ADDRESS_TYPE secoundary_dns_serverField;

        public IPV4_ADDRESS_TYPE secoundary_dns_server {
            get {
                return secoundary_dns_serverField;
            }
            set {
                secoundary_dns_serverField = value;
            }
        }
        
        private ON_OFF_TYPE is_use_wins_server_from_dhcpField;

        private bool is_use_wins_server_from_dhcpFieldSpecified;
        
        public ON_OFF_TYPE is_use_wins_server_from_dhcp {
            get {
                return is_use_wins_server_from_dhcpField;
            }
            set {
                is_use_wins_server_from_dhcpField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool is_use_wins_server_from_dhcpSpecified {
            get {
                return is_use_wins_server_from_dhcpFieldSpecified;
            }
            set {
                is_use_wins_server_from_dhcpFieldSpecified = value;
            }
        }
        
        private IPV4_ADDRESS_TYPE primary_wins_serverField;

        public IPV4_ADDRESS_TYPE primary_wins_server {
            get {
                return primary_wins_serverField;
            }
            set {
                primary_wins_serverField = value;
            }
        }
        
        private IPV4_ADDRESS_TYPE secoundary_wins_serverField;

        public IPV4_ADDRESS_TYPE secoundary_wins_server {
            get {
                return secoundary_wins_serverField;
            }
            set {
                secoundary_wins_serverField = value;
            }
        }
        
        private ON_OFF_TYPE bonjourField;

        private bool bonjourFieldSpecified;
        
        public ON_OFF_TYPE bonjour {
            get {
                return bonjourField;
            }
            set {
                bonjourField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool bonjourSpecified {
            get {
                return bonjourFieldSpecified;
            }
            set {
                bonjourFieldSpecified = value;
            }
        }
        
        private string bonjour_nameField;

        public string bonjour_name {
            get {
                return bonjour_nameField;
            }
            set {
                bonjour_nameField = value;
            }
        }
        
        private ON_OFF_TYPE auto_ipField;

        private bool auto_ipFieldSpecified;
        
        public ON_OFF_TYPE auto_ip {
            get {
                return auto_ipField;
            }
            set {
                auto_ipField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool auto_ipSpecified {
            get {
                return auto_ipFieldSpecified;
            }
            set {
                auto_ipFieldSpecified = value;
            }
        }
        
        private ON_OFF_TYPE dns_search_suffix_configuration_optionsField;

        private bool dns_search_suffix_configuration_optionsFieldSpecified;
        
        public ON_OFF_TYPE dns_search_suffix_configuration_options {
            get {
                return dns_search_suffix_configuration_optionsField;
            }
            set {
                dns_search_suffix_configuration_optionsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dns_search_suffix_configuration_optionsSpecified {
            get {
                return dns_search_suffix_configuration_optionsFieldSpecified;
            }
            set {
                dns_search_suffix_configuration_optionsFieldSpecified = value;
            }
        }
        
        private string primary_dns_search_suffixField;

        public string primary_dns_search_suffix {
            get {
                return primary_dns_search_suffixField;
            }
            set {
                primary_dns_search_suffixField = value;
            }
        }
        
        private string secoundary_dns_search_suffixField;

        public string secoundary_dns_search_suffix {
            get {
                return secoundary_dns_search_suffixField;
            }
            set {
                secoundary_dns_search_suffixField = value;
            }
        }
        
        private ON_OFF_TYPE is_use_host_name_from_dhcpField;

        private bool is_use_host_name_from_dhcpFieldSpecified;
        
        public ON_OFF_TYPE is_use_host_name_from_dhcp {
            get {
                return is_use_host_name_from_dhcpField;
            }
            set {
                is_use_host_name_from_dhcpField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool is_use_host_name_from_dhcpSpecified {
            get {
                return is_use_host_name_from_dhcpFieldSpecified;
            }
            set {
                is_use_host_name_from_dhcpFieldSpecified = value;
            }
        }
        
        private ON_OFF_TYPE dhcp_for_wirelessField;

        private bool dhcp_for_wirelessFieldSpecified;
        
        public ON_OFF_TYPE dhcp_for_wireless {
            get {
                return dhcp_for_wirelessField;
            }
            set {
                dhcp_for_wirelessField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dhcp_for_wirelessSpecified {
            get {
                return dhcp_for_wirelessFieldSpecified;
            }
            set {
                dhcp_for_wirelessFieldSpecified = value;
            }
        }
        
        private IPV4_ADDRESS_TYPE ip_address_for_wirelessField;

        public IPV4_ADDRESS_TYPE ip_address_for_wireless {
            get {
                return ip_address_for_wirelessField;
            }
            set {
                ip_address_for_wirelessField = value;
            }
        }
        
        private IPV4_ADDRESS_TYPE subnet_mask_for_wirelessField;

        public IPV4_ADDRESS_TYPE subnet_mask_for_wireless {
            get {
                return subnet_mask_for_wirelessField;
            }
            set {
                subnet_mask_for_wirelessField = value;
            }
        }
        
        private string domain_name_for_wirelessField;

        public string domain_name_for_wireless {
            get {
                return domain_name_for_wirelessField;
            }
            set {
                domain_name_for_wirelessField = value;
            }
        }
        
        private ON_OFF_TYPE auto_ip_for_wirelessField;

        private bool auto_ip_for_wirelessFieldSpecified;
        
        public ON_OFF_TYPE auto_ip_for_wireless {
            get {
                return auto_ip_for_wirelessField;
            }
            set {
                auto_ip_for_wirelessField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool auto_ip_for_wirelessSpecified {
            get {
                return auto_ip_for_wirelessFieldSpecified;
            }
            set {
                auto_ip_for_wirelessFieldSpecified = value;
            }
        }
        
        private AVAILABLE_NETWORK_TYPE[] bonjour_available_networkField;

        [System.Xml.Serialization.XmlElementAttribute("bonjour_available_network")]
        public AVAILABLE_NETWORK_TYPE[] bonjour_available_network {
            get {
                return bonjour_available_networkField;
            }
            set {
                bonjour_available_networkField = value;
            }
        }
        
        private ON_OFF_TYPE ip_filter_modeField;

        private bool ip_filter_modeFieldSpecified;
        
        public ON_OFF_TYPE ip_filter_mode {
            get {
                return ip_filter_modeField;
            }
            set {
                ip_filter_modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ip_filter_modeSpecified {
            get {
                return ip_filter_modeFieldSpecified;
            }
            set {
                ip_filter_modeFieldSpecified = value;
            }
        }
        
        private ON_OFF_TYPE is_use_dns_server_from_dhcp_for_wirelessField;

        private bool is_use_dns_server_from_dhcp_for_wirelessFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute()]
        public ON_OFF_TYPE is_use_dns_server_from_dhcp_for_wireless {
            get {
                return is_use_dns_server_from_dhcp_for_wirelessField;
            }
            set {
                is_use_dns_server_from_dhcp_for_wirelessField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool is_use_dns_server_from_dhcp_for_wirelessSpecified {
            get {
                return is_use_dns_server_from_dhcp_for_wirelessFieldSpecified;
            }
            set {
                is_use_dns_server_from_dhcp_for_wirelessFieldSpecified = value;
            }
        }
        
        private IPV4_ADDRESS_TYPE primary_dns_server_for_wirelessField;

        [System.Xml.Serialization.XmlElementAttribute()]
        public IPV4_ADDRESS_TYPE primary_dns_server_for_wireless {
            get {
                return primary_dns_server_for_wirelessField;
            }
            set {
                primary_dns_server_for_wirelessField = value;
            }
        }
        
        private IPV4_ADDRESS_TYPE secoundary_dns_server_for_wirelessField;

        [System.Xml.Serialization.XmlElementAttribute()]
        public IPV4_ADDRESS_TYPE secoundary_dns_server_for_wireless {
            get {
                return secoundary_dns_server_for_wirelessField;
            }
            set {
                secoundary_dns_server_for_wirelessField = value;
            }
        }
        
        private ON_OFF_TYPE is_use_wins_server_from_dhcp_for_wirelessField;

        private bool is_use_wins_server_from_dhcp_for_wirelessFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute()]
        public ON_OFF_TYPE is_use_wins_server_from_dhcp_for_wireless {
            get {
                return is_use_wins_server_from_dhcp_for_wirelessField;
            }
            set {
                is_use_wins_server_from_dhcp_for_wirelessField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool is_use_wins_server_from_dhcp_for_wirelessSpecified {
            get {
                return is_use_wins_server_from_dhcp_for_wirelessFieldSpecified;
            }
            set {
                is_use_wins_server_from_dhcp_for_wirelessFieldSpecified = value;
            }
        }
        
        private IPV4_ADDRESS_TYPE primary_wins_server_for_wirelessField;

        [System.Xml.Serialization.XmlElementAttribute()]
        public IPV4_ADDRESS_TYPE primary_wins_server_for_wireless {
            get {
                return primary_wins_server_for_wirelessField;
            }
            set {
                primary_wins_server_for_wirelessField = value;
            }
        }
        
        private IPV4_ADDRESS_TYPE secoundary_wins_server_for_wirelessField;

        [System.Xml.Serialization.XmlElementAttribute()]
        public IPV4_ADDRESS_TYPE secoundary_wins_server_for_wireless {
            get {
                return secoundary_wins_server_for_wirelessField;
            }
            set {
                secoundary_wins_server_for_wirelessField = value;
            }
        }
        
        private ON_OFF_TYPE dns_search_suffix_configuration_options_for_wirelessField;

        private bool dns_search_suffix_configuration_options_for_wirelessFieldSpecified;
        
        [System.Xml.Serialization.XmlElementAttribute()]
        public ON_OFF_TYPE dns_search_suffix_configuration_options_for_wireless {
            get {
                return dns_search_suffix_configuration_options_for_wirelessField;
            }
            set {
                dns_search_suffix_configuration_options_for_wirelessField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dns_search_suffix_configuration_options_for_wirelessSpecified {
            get {
                return dns_search_suffix_configuration_options_for_wirelessFieldSpecified;
            }
            set {
                dns_search_suffix_configuration_options_for_wirelessFieldSpecified = value;
            }
        }
        
        private string primary_dns_search_suffix_for_wirelessField;

        [System.Xml.Serialization.XmlElementAttribute()]
        public string primary_dns_search_suffix_for_wireless {
            get {
                return primary_dns_search_suffix_for_wirelessField;
            }
            set {
                primary_dns_search_suffix_for_wirelessField = value;
            }
        }
        
        private string secoundary_dns_search_suffix_for_wirelessField;

        [System.Xml.Serialization.XmlElementAttribute()]
        public string secoundary_dns_search_suffix_for_wireless {
            get {
                return secoundary_dns_search_suffix_for_wirelessField;
            }
            set {
                secoundary_dns_search_suffix_for_wirelessField = value;
            }
        }
        
        private DNS_OVER_TLS_TYPE dns_over_tlsField;

        private bool dns_over_tlsFieldSpecified;
        
        public DNS_OVER_TLS_TYPE dns_over_tls {
            get {
                return dns_over_tlsField;
            }
            set {
                dns_over_tlsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dns_over_tlsSpecified {
            get {
                return dns_over_tlsFieldSpecified;
            }
            set {
                dns_over_tlsFieldSpecified = value;
            }
        }
        
        private DNS_OVER_TLS_TYPE dns_over_tls_for_wirelessField;

        private bool dns_over_tls_for_wirelessFieldSpecified;
        
        public DNS_OVER_TLS_TYPE dns_over_tls_for_wireless {
            get {
                return dns_over_tls_for_wirelessField;
            }
            set {
                dns_over_tls_for_wirelessField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool dns_over_tls_for_wirelessSpecified {
            get {
                return dns_over_tls_for_wirelessFieldSpecified;
            }
            set {
                dns_over_tls_for_wirelessFieldSpecified = value;
            }
        }
        
        private SERVER_CERTIFICATE_VALIDATION_SETTING_ENTRY certificate_validation_settingField;

        [System.Xml.Serialization.XmlElementAttribute()]
        public SERVER_CERTIFICATE_VALIDATION_SETTING_ENTRY certificate_validation_setting {
            get {
                return certificate_validation_settingField;
            }
            set {
                certificate_validation_settingField = value;
            }
        }
        
        private SERVER_CERTIFICATE_VALIDATION_SETTING_ENTRY certificate_validation_setting_for_wirelessField;

        [System.Xml.Serialization.XmlElementAttribute()]
        public SERVER_CERTIFICATE_VALIDATION_SETTING_ENTRY certificate_validation_setting_for_wireless {
            get {
                return certificate_validation_setting_for_wirelessField;
            }
            set {
                certificate_validation_setting_for_wirelessField = value;
            }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public class TCPIP_GENERAL_ENTRY {
        
        private ETHER_MODE_TYPE ether_modeField;

        private bool ether_modeFieldSpecified;
        
        public ETHER_MODE_TYPE ether_mode {
            get {
                return this.ether_modeField;
            }
            set {
                this.ether_modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ether_modeSpecified {
            get {
                return ether_modeFieldSpecified;
            }
            set {
                ether_modeFieldSpecified = value;
            }
        }
        
        private string host_nameField;

        public string host_name {
            get {
                return host_nameField;
            }
            set {
                host_nameField = value;
            }
        }
        
        private ON_OFF_TYPE protocol_modeField;

        private bool protocol_modeFieldSpecified;
        
        public ON_OFF_TYPE protocol_mode {
            get {
                return protocol_modeField;
            }
            set {
                protocol_modeField = value;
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
        
        private ON_OFF_TYPE ddnsField;

        private bool ddnsFieldSpecified;
        
        public ON_OFF_TYPE ddns {
            get {
                return ddnsField;
            }
            set {
                ddnsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ddnsSpecified {
            get {
                return ddnsFieldSpecified;
            }
            set {
                ddnsFieldSpecified = value;
            }
        }
        
        private string netbios_nameField;

        private bool netbios_nameFieldSpecified;

        public string netbios_name {
            get {
                return netbios_nameField;
            }
            set {
                netbios_nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool netbios_nameSpecified {
            get {
                return netbios_nameFieldSpecified;
            }
            set {
                netbios_nameFieldSpecified = value;
            }
        }
        
        private ON_OFF_TYPE protocol_mode_for_wirelessField;

        private bool protocol_mode_for_wirelessFieldSpecified;
        
        public ON_OFF_TYPE protocol_mode_for_wireless {
            get {
                return protocol_mode_for_wirelessField;
            }
            set {
                protocol_mode_for_wirelessField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool protocol_mode_for_wirelessSpecified {
            get {
                return protocol_mode_for_wirelessFieldSpecified;
            }
            set {
                protocol_mode_for_wirelessFieldSpecified = value;
            }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    // The entries that reach enum types naming no values (which the XML serializer refuses, so no
    // get_network_setting answer could be read) are not read: of them only the scep entry has a
    // reader (036's SCEP server settings), which finds none.
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public class NETWORK_SETTING_ENTRY {

        private OPTION_NIC_ENTRY option_nicField;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public OPTION_NIC_ENTRY option_nic {
            get {
                return option_nicField;
            }
            set {
                option_nicField = value;
            }
        }
        
        private DORDALIX_ENTRY dordalixField;

        public DORDALIX_ENTRY dordalix {
            get {
                return dordalixField;
            }
            set {
                dordalixField = value;
            }
        }
        
        private O_AUTH2_ENTRY o_auth2Field;

        public O_AUTH2_ENTRY o_auth2 {
            get {
                return o_auth2Field;
            }
            set {
                o_auth2Field = value;
            }
        }

        private SCEP_SETTING_ENTRY scepField;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public SCEP_SETTING_ENTRY scep {
            get {
                return scepField;
            }
            set {
                scepField = value;
            }
        }

        private REVOCATION_CHECK_ENTRY revocation_checkField;

        public REVOCATION_CHECK_ENTRY revocation_check {
            get {
                return revocation_checkField;
            }
            set {
                revocation_checkField = value;
            }
        }

        private TCPIP_GENERAL_ENTRY tcpip_generalField;

        public TCPIP_GENERAL_ENTRY tcpip_general {
            get {
                return this.tcpip_generalField;
            }
            set {
                this.tcpip_generalField = value;
            }
        }
        
        private IPV4_ENTRY ipv4Field;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public IPV4_ENTRY ipv4 {
            get {
                return ipv4Field;
            }
            set {
                ipv4Field = value;
            }
        }
        
        private IPV4_FILTER_ENTRY[] ipv4_filterField;

        [System.Xml.Serialization.XmlElementAttribute("ipv4_filter")]
        public IPV4_FILTER_ENTRY[] ipv4_filter {
            get {
                return ipv4_filterField;
            }
            set {
                ipv4_filterField = value;
            }
        }
        
        private IPV6_ENTRY ipv6Field;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public IPV6_ENTRY ipv6 {
            get {
                return ipv6Field;
            }
            set {
                ipv6Field = value;
            }
        }
        
        private IPV6_FILTER_ENTRY[] ipv6_filterField;

        [System.Xml.Serialization.XmlElementAttribute("ipv6_filter")]
        public IPV6_FILTER_ENTRY[] ipv6_filter {
            get {
                return ipv6_filterField;
            }
            set {
                ipv6_filterField = value;
            }
        }
        
        private NETBEUI_ENTRY netbeuiField;

        public NETBEUI_ENTRY netbeui {
            get {
                return netbeuiField;
            }
            set {
                netbeuiField = value;
            }
        }
        
        private NETWARE_ENTRY netwareField;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public NETWARE_ENTRY netware {
            get {
                return netwareField;
            }
            set {
                netwareField = value;
            }
        }
        
        private LOGICAL_PRINTER_ENTRY[] logical_printerField;

        [System.Xml.Serialization.XmlElementAttribute("logical_printer")]
        public LOGICAL_PRINTER_ENTRY[] logical_printer {
            get {
                return logical_printerField;
            }
            set {
                logical_printerField = value;
            }
        }
        
        private IPP_ENTRY ippField;

        public IPP_ENTRY ipp {
            get {
                return ippField;
            }
            set {
                ippField = value;
            }
        }
        
        private IPPS_ENTRY ippsField;

        public IPPS_ENTRY ipps {
            get {
                return ippsField;
            }
            set {
                ippsField = value;
            }
        }
        
        private APPLETALK_ENTRY appletalkField;

        public APPLETALK_ENTRY appletalk {
            get {
                return appletalkField;
            }
            set {
                appletalkField = value;
            }
        }
        
        private POP3_ENTRY pop3Field;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public POP3_ENTRY pop3 {
            get {
                return pop3Field;
            }
            set {
                pop3Field = value;
            }
        }
        
        private POP3_USER_ENTRY[] pop3_usersField;

        [System.Xml.Serialization.XmlElementAttribute("pop3_users")]
        public POP3_USER_ENTRY[] pop3_users {
            get {
                return pop3_usersField;
            }
            set {
                pop3_usersField = value;
            }
        }
        
        private SMTP_ENTRY smtpField;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public SMTP_ENTRY smtp {
            get {
                return smtpField;
            }
            set {
                smtpField = value;
            }
        }
        
        private EMAIL_ENTRY emailField;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public EMAIL_ENTRY email {
            get {
                return emailField;
            }
            set {
                emailField = value;
            }
        }
        
        private SMB_ENTRY smbField;

        public SMB_ENTRY smb {
            get {
                return smbField;
            }
            set {
                smbField = value;
            }
        }
        
        private FTP_ENTRY ftpField;

        public FTP_ENTRY ftp {
            get {
                return ftpField;
            }
            set {
                ftpField = value;
            }
        }
        
        private LDAP_ENTRY ldapField;

        public LDAP_ENTRY ldap {
            get {
                return ldapField;
            }
            set {
                ldapField = value;
            }
        }
        
        private SNTP_ENTRY sntpField;

        public SNTP_ENTRY sntp {
            get {
                return sntpField;
            }
            set {
                sntpField = value;
            }
        }
        
        private SNMP_V1_V2_ENTRY snmp_v1_v2cField;

        public SNMP_V1_V2_ENTRY snmp_v1_v2c {
            get {
                return snmp_v1_v2cField;
            }
            set {
                snmp_v1_v2cField = value;
            }
        }
        
        private SNMP_V3_ENTRY snmp_v3Field;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public SNMP_V3_ENTRY snmp_v3 {
            get {
                return snmp_v3Field;
            }
            set {
                snmp_v3Field = value;
            }
        }
        
        private WSD_SCAN_ENTRY wsd_scanField;

        public WSD_SCAN_ENTRY wsd_scan {
            get {
                return wsd_scanField;
            }
            set {
                wsd_scanField = value;
            }
        }
        
        private WSD_PRINT_ENTRY wsd_printField;

        public WSD_PRINT_ENTRY wsd_print {
            get {
                return wsd_printField;
            }
            set {
                wsd_printField = value;
            }
        }
        
        private SECURE_PROTOCOLS_ENTRY secure_protocolsField;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public SECURE_PROTOCOLS_ENTRY secure_protocols {
            get {
                return secure_protocolsField;
            }
            set {
                secure_protocolsField = value;
            }
        }
        
        private IEEE_802_1X_ENTRY ieee_802_1xField;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public IEEE_802_1X_ENTRY ieee_802_1x {
            get {
                return ieee_802_1xField;
            }
            set {
                ieee_802_1xField = value;
            }
        }
        
        private IPSEC_ENTRY ipsecField;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public IPSEC_ENTRY ipsec {
            get {
                return ipsecField;
            }
            set {
                ipsecField = value;
            }
        }
        
        private IPSEC_RULE_ENTRY[] ipsec_rulesField;

        [System.Xml.Serialization.XmlElementAttribute("ipsec_rules")]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public IPSEC_RULE_ENTRY[] ipsec_rules {
            get {
                return ipsec_rulesField;
            }
            set {
                ipsec_rulesField = value;
            }
        }
        
        private LPD_ENTRY lpdField;

        public LPD_ENTRY lpd {
            get {
                return lpdField;
            }
            set {
                lpdField = value;
            }
        }
        
        private RAW_ENTRY rawField;

        public RAW_ENTRY raw {
            get {
                return rawField;
            }
            set {
                rawField = value;
            }
        }
        
        private THINPRINT_ENTRY thinprintField;

        public THINPRINT_ENTRY thinprint {
            get {
                return thinprintField;
            }
            set {
                thinprintField = value;
            }
        }
        
        private HTTP_ENTRY httpField;

        public HTTP_ENTRY http {
            get {
                return httpField;
            }
            set {
                httpField = value;
            }
        }
        
        private ENHANCED_WSD_ENTRY enhanced_wsdField;

        public ENHANCED_WSD_ENTRY enhanced_wsd {
            get {
                return enhanced_wsdField;
            }
            set {
                enhanced_wsdField = value;
            }
        }
        
        private FTP_SERVER_ENTRY ftp_serverField;

        public FTP_SERVER_ENTRY ftp_server {
            get {
                return ftp_serverField;
            }
            set {
                ftp_serverField = value;
            }
        }
        
        private DSM_ENTRY dsmField;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public DSM_ENTRY dsm {
            get {
                return dsmField;
            }
            set {
                dsmField = value;
            }
        }
        
        private IPP_AUTHENTICATION_ENTRY ipp_authenticationField;

        public IPP_AUTHENTICATION_ENTRY ipp_authentication {
            get {
                return ipp_authenticationField;
            }
            set {
                ipp_authenticationField = value;
            }
        }

        private LLTD_ENTRY lltdField;

        public LLTD_ENTRY lltd {
            get {
                return lltdField;
            }
            set {
                lltdField = value;
            }
        }
        
        private GOOGLE_CLOUD_PRINT_ENTRY google_cloud_printField;

        public GOOGLE_CLOUD_PRINT_ENTRY google_cloud_print {
            get {
                return google_cloud_printField;
            }
            set {
                google_cloud_printField = value;
            }
        }
        
        private HTTP_PROXY_ENTRY http_proxyField;

        public HTTP_PROXY_ENTRY http_proxy {
            get {
                return http_proxyField;
            }
            set {
                http_proxyField = value;
            }
        }
        
        private WIRELESS_LAN_ENTRY wireless_lanField;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public WIRELESS_LAN_ENTRY wireless_lan {
            get {
                return wireless_lanField;
            }
            set {
                wireless_lanField = value;
            }
        }
        
        private ESCL_ENTRY esclField;

        public ESCL_ENTRY escl {
            get {
                return esclField;
            }
            set {
                esclField = value;
            }
        }
        
        private ESCLS_ENTRY esclsField;

        public ESCLS_ENTRY escls {
            get {
                return esclsField;
            }
            set {
                esclsField = value;
            }
        }
        
        private PRIORITY_NETWORK_ENTRY priority_networkField;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public PRIORITY_NETWORK_ENTRY priority_network {
            get {
                return priority_networkField;
            }
            set {
                priority_networkField = value;
            }
        }
        
        private REST_ENTRY restField;

        public REST_ENTRY rest {
            get {
                return restField;
            }
            set {
                restField = value;
            }
        }
        
        private FAX_SERVER_SMTP_ENTRY fax_server_smtpField;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public FAX_SERVER_SMTP_ENTRY fax_server_smtp {
            get {
                return fax_server_smtpField;
            }
            set {
                fax_server_smtpField = value;
            }
        }
        
        private FAX_SERVER_POP3_USER_ENTRY fax_server_pop3_userField;

        public FAX_SERVER_POP3_USER_ENTRY fax_server_pop3_user {
            get {
                return fax_server_pop3_userField;
            }
            set {
                fax_server_pop3_userField = value;
            }
        }
        
        private RFB_SSL_ENTRY rfb_sslField;

        public RFB_SSL_ENTRY rfb_ssl {
            get {
                return rfb_sslField;
            }
            set {
                rfb_sslField = value;
            }
        }
        
        private RFB_ENTRY rfbField;

        public RFB_ENTRY rfb {
            get {
                return rfbField;
            }
            set {
                rfbField = value;
            }
        }
        
        private ENHANCED_RFB_SSL_ENTRY enhanced_rfb_sslField;

        public ENHANCED_RFB_SSL_ENTRY enhanced_rfb_ssl {
            get {
                return enhanced_rfb_sslField;
            }
            set {
                enhanced_rfb_sslField = value;
            }
        }

        private SYSLOG_ENTRY syslogField;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public SYSLOG_ENTRY syslog {
            get {
                return syslogField;
            }
            set {
                syslogField = value;
            }
        }
        
        private S_MIME_ENTRY s_mimeField;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public S_MIME_ENTRY s_mime {
            get {
                return s_mimeField;
            }
            set {
                s_mimeField = value;
            }
        }
        
        private UNIVERSAL_PRINT_ENTRY universal_printField;

        public UNIVERSAL_PRINT_ENTRY universal_print {
            get {
                return universal_printField;
            }
            set {
                universal_printField = value;
            }
        }
         
        private CLOUD_SERVICE_ENTRY cloud_serviceField;

        public CLOUD_SERVICE_ENTRY cloud_service {
            get {
                return cloud_serviceField;
            }
            set {
                cloud_serviceField = value;
            }
        }

        private CLOUD_INTERFACE_ENTRY cloud_interfaceField;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public CLOUD_INTERFACE_ENTRY cloud_interface {
            get {
                return cloud_interfaceField;
            }
            set {
                cloud_interfaceField = value;
            }
        }

        private XJMF_ENTRY xjmfField;

        public XJMF_ENTRY xjmf {
            get {
                return xjmfField;
            }
            set {
                xjmfField = value;
            }
        }

        private XJMF_TLS_ENTRY xjmf_tlsField;

        public XJMF_TLS_ENTRY xjmf_tls {
            get {
                return xjmf_tlsField;
            }
            set {
                xjmf_tlsField = value;
            }
        }

        private XJMF_COMMUNICATION_ENTRY xjmf_communicationField;

        public XJMF_COMMUNICATION_ENTRY xjmf_communication {
            get {
                return xjmf_communicationField;
            }
            set {
                xjmf_communicationField = value;
            }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class get_service_informationResponse {
        
        private RESULT_CODE_TYPE resultField;

        public RESULT_CODE_TYPE result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
        
        private string informationField;

        public string information {
            get {
                return informationField;
            }
            set {
                informationField = value;
            }
        }
        
        private string versionField;

        public string version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
        
        private string release_dateField;

        public string release_date {
            get {
                return this.release_dateField;
            }
            set {
                this.release_dateField = value;
            }
        }
        
        private string model_nameField;

        public string model_name {
            get {
                return this.model_nameField;
            }
            set {
                this.model_nameField = value;
            }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public class get_network_settingRequest {
        
        private NETWORK_SETTING_ENTRY_TYPE typeField;
        
        public NETWORK_SETTING_ENTRY_TYPE type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    // Read in the namespace the device setting service is called and answers in (DeviceSettingService.@namespace).
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class get_network_settingResponse {
        
        private RESULT_CODE_TYPE resultField;

        public RESULT_CODE_TYPE result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
        
        private NETWORK_SETTING_ENTRY informationField;

        public NETWORK_SETTING_ENTRY information {
            get {
                return informationField;
            }
            set {
                informationField = value;
            }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting", IsNullable=false)]
    public class set_network_settingRequest {
        
        private NETWORK_SETTING_ENTRY_TYPE typeField;
        
        private NETWORK_SETTING_ENTRY informationField;

        public NETWORK_SETTING_ENTRY_TYPE type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        public NETWORK_SETTING_ENTRY information {
            get {
                return informationField;
            }
            set {
                informationField = value;
            }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public class set_network_settingResponse {
        
        private RESULT_CODE_TYPE resultField;

        public RESULT_CODE_TYPE result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
        
        private NETWORK_SETTING_ENTRY informationField;

        public NETWORK_SETTING_ENTRY information {
            get {
                return informationField;
            }
            set {
                informationField = value;
            }
        }
    }

    [System.Serializable]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting", IsNullable=false)]
    public class get_network_setting_capabilityRequest {
        
        private NETWORK_SETTING_ENTRY_TYPE typeField;

        public NETWORK_SETTING_ENTRY_TYPE type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
    }
}
