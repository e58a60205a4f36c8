namespace VELRITIX.Utility.DomainModel.RemoteMaintenance.Communication
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PostHyPasRequest))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PostTaskRequest))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PostDevicesAlertsRequest))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(XMPP_REQUEST_ENTRY))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PostDeviceConsumableRequest))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PostDeviceCountersRequest))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PostDeviceLogsRequest))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PostDeviceConfigurationRequest))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PostAgentConfigurationRequest))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PostDigitalNoteRequest))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PostDeviceStateRequest))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PostAgentLogsRequest))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PostDevicesRequest))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PostAgentRequest))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GetTokenRequest))]
    [System.Xml.Serialization.XmlRootAttribute("request", Namespace="", IsNullable=false)]
    public abstract class GenericRequestType {
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class RESULT_ENTRY {
        
        private RESULT_CODE_TYPE codeField;
        
        [System.Xml.Serialization.XmlAttributeAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified)]
        public RESULT_CODE_TYPE code {
            get {
                return this.codeField;
            }
            set {
                this.codeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PACKAGE_INFO_ENTRY {
        
        private string package_idField;
        
        private PACKAGE_TYPE package_typeField;
        
        private PACKAGE_SUB_TYPE package_sub_typeField;
        
        private bool package_sub_typeFieldSpecified;
        
        private string package_versionField;
        
        private long upload_timeField;
        
        private int sizeField;
        
        private bool sizeFieldSpecified;
        
        private string descriptionField;
        
        private string urlField;
        
        private string[] absolute_target_nameField;
        
        private DATE_ENTRY create_dateField;
        
        private string release_typeField;
        
        private string package_publisherField;
        
        public string package_id {
            get {
                return this.package_idField;
            }
            set {
                this.package_idField = value;
            }
        }
        
        public PACKAGE_TYPE package_type {
            get {
                return this.package_typeField;
            }
            set {
                this.package_typeField = value;
            }
        }
        
        public PACKAGE_SUB_TYPE package_sub_type {
            get {
                return this.package_sub_typeField;
            }
            set {
                this.package_sub_typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool package_sub_typeSpecified {
            get {
                return this.package_sub_typeFieldSpecified;
            }
            set {
                this.package_sub_typeFieldSpecified = value;
            }
        }
        
        public string package_version {
            get {
                return this.package_versionField;
            }
            set {
                this.package_versionField = value;
            }
        }
        
        public long upload_time {
            get {
                return this.upload_timeField;
            }
            set {
                this.upload_timeField = value;
            }
        }
        
        public int size {
            get {
                return this.sizeField;
            }
            set {
                this.sizeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool sizeSpecified {
            get {
                return this.sizeFieldSpecified;
            }
            set {
                this.sizeFieldSpecified = value;
            }
        }
        
        public string description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        public string url {
            get {
                return this.urlField;
            }
            set {
                this.urlField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("absolute_target_name")]
        public string[] absolute_target_name {
            get {
                return this.absolute_target_nameField;
            }
            set {
                this.absolute_target_nameField = value;
            }
        }
        
        public DATE_ENTRY create_date {
            get {
                return this.create_dateField;
            }
            set {
                this.create_dateField = value;
            }
        }
        
        public string release_type {
            get {
                return this.release_typeField;
            }
            set {
                this.release_typeField = value;
            }
        }
        
        public string package_publisher {
            get {
                return this.package_publisherField;
            }
            set {
                this.package_publisherField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class DATE_ENTRY {
        
        private int yearField;
        
        private int monthField;
        
        private int dayField;
        
        public int year {
            get {
                return this.yearField;
            }
            set {
                this.yearField = value;
            }
        }
        
        public int month {
            get {
                return this.monthField;
            }
            set {
                this.monthField = value;
            }
        }
        
        public int day {
            get {
                return this.dayField;
            }
            set {
                this.dayField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PAGE_RESULT_ENTRY {
        
        private RESULT_CODE_TYPE codeField;
        
        private int pagenoField;
        
        private int pagesizeField;
        
        private int totalrecordsField;
        
        public RESULT_CODE_TYPE code {
            get {
                return this.codeField;
            }
            set {
                this.codeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("page-no")]
        public int pageno {
            get {
                return this.pagenoField;
            }
            set {
                this.pagenoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("page-size")]
        public int pagesize {
            get {
                return this.pagesizeField;
            }
            set {
                this.pagesizeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("total-records")]
        public int totalrecords {
            get {
                return this.totalrecordsField;
            }
            set {
                this.totalrecordsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class STRUCT_PARAM_ENTRY {
        
        private ENUM_PARAMETER_TYPE parameter_typeField;
        
        private ENUM_ACTION_TYPE[] related_request_actionField;
        
        private int decimal_pointField;
        
        private bool decimal_pointFieldSpecified;
        
        private int step_change_valueField;
        
        private bool step_change_valueFieldSpecified;
        
        private int minimum_valueField;
        
        private bool minimum_valueFieldSpecified;
        
        private int maximum_valueField;
        
        private bool maximum_valueFieldSpecified;
        
        private VALID_ENUM_MEMBTER_TYPE[] valid_enum_memberField;
        
        public ENUM_PARAMETER_TYPE parameter_type {
            get {
                return this.parameter_typeField;
            }
            set {
                this.parameter_typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("action", IsNullable=false)]
        public ENUM_ACTION_TYPE[] related_request_action {
            get {
                return this.related_request_actionField;
            }
            set {
                this.related_request_actionField = value;
            }
        }
        
        public int decimal_point {
            get {
                return this.decimal_pointField;
            }
            set {
                this.decimal_pointField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool decimal_pointSpecified {
            get {
                return this.decimal_pointFieldSpecified;
            }
            set {
                this.decimal_pointFieldSpecified = value;
            }
        }
        
        public int step_change_value {
            get {
                return this.step_change_valueField;
            }
            set {
                this.step_change_valueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool step_change_valueSpecified {
            get {
                return this.step_change_valueFieldSpecified;
            }
            set {
                this.step_change_valueFieldSpecified = value;
            }
        }
        
        public int minimum_value {
            get {
                return this.minimum_valueField;
            }
            set {
                this.minimum_valueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool minimum_valueSpecified {
            get {
                return this.minimum_valueFieldSpecified;
            }
            set {
                this.minimum_valueFieldSpecified = value;
            }
        }
        
        public int maximum_value {
            get {
                return this.maximum_valueField;
            }
            set {
                this.maximum_valueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool maximum_valueSpecified {
            get {
                return this.maximum_valueFieldSpecified;
            }
            set {
                this.maximum_valueFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("valid_enum_member")]
        public VALID_ENUM_MEMBTER_TYPE[] valid_enum_member {
            get {
                return this.valid_enum_memberField;
            }
            set {
                this.valid_enum_memberField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class MAINTENANCE_TEMPLATE_ENTRY {
        
        private MAINTENANCE_REQUEST_ID_TYPE request_idField;
        
        private ENUM_ACTION_TYPE[] supported_action_listField;
        
        private ENUM_NECESSARY_TYPE restartField;
        
        private STRUCT_PARAM_ENTRY[] parameter_infoField;
        
        public MAINTENANCE_REQUEST_ID_TYPE request_id {
            get {
                return this.request_idField;
            }
            set {
                this.request_idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("action", IsNullable=false)]
        public ENUM_ACTION_TYPE[] supported_action_list {
            get {
                return this.supported_action_listField;
            }
            set {
                this.supported_action_listField = value;
            }
        }
        
        public ENUM_NECESSARY_TYPE restart {
            get {
                return this.restartField;
            }
            set {
                this.restartField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("param", IsNullable=false)]
        public STRUCT_PARAM_ENTRY[] parameter_info {
            get {
                return this.parameter_infoField;
            }
            set {
                this.parameter_infoField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class DeviceResponseEntryType
    {
        
        private string device_idField;
        
        private DEVICE_PROPERTIES_ENTRY device_propertiesField;
        
        private DEVICE_CONFIGURATION_ENTRY device_configurationField;
        
        public string device_id {
            get {
                return this.device_idField;
            }
            set {
                this.device_idField = value;
            }
        }
        
        public DEVICE_PROPERTIES_ENTRY device_properties {
            get {
                return this.device_propertiesField;
            }
            set {
                this.device_propertiesField = value;
            }
        }
        
        public DEVICE_CONFIGURATION_ENTRY device_configuration {
            get {
                return this.device_configurationField;
            }
            set {
                this.device_configurationField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class DEVICE_PROPERTIES_ENTRY {
        
        private DEVICE_TYPE device_typeField;
        
        private string vendor_nameField;
        
        private PRODUCT_NAME_ENTRY product_nameField;
        
        private VERSION_INFORMATION_ENTRY[] version_informationField;
        
        private UNIQUE_INFORMATION_ENTRY unique_informationField;
        
        private NETWORK_INFORMATION_ENTRY[] network_informationField;
        
        private DEVICE_CAPABILITIES_ENTRY capabilitiesField;
        
        private int time_zoneField;
        
        private UNIT_CONFIGURATION_ENTRY unit_configurationField;
        
        private DISPLAY_LANGUAGE_TYPE display_languageField;
        
        private bool display_languageFieldSpecified;
        
        private SETTING_CATEGORY_INFORMATION_TYPE[] supported_setting_categoryField;
        
        public DEVICE_TYPE device_type {
            get {
                return this.device_typeField;
            }
            set {
                this.device_typeField = value;
            }
        }
        
        public string vendor_name {
            get {
                return this.vendor_nameField;
            }
            set {
                this.vendor_nameField = value;
            }
        }
        
        public PRODUCT_NAME_ENTRY product_name {
            get {
                return this.product_nameField;
            }
            set {
                this.product_nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("version_information")]
        public VERSION_INFORMATION_ENTRY[] version_information {
            get {
                return this.version_informationField;
            }
            set {
                this.version_informationField = value;
            }
        }
        
        public UNIQUE_INFORMATION_ENTRY unique_information {
            get {
                return this.unique_informationField;
            }
            set {
                this.unique_informationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("network_information")]
        public NETWORK_INFORMATION_ENTRY[] network_information {
            get {
                return this.network_informationField;
            }
            set {
                this.network_informationField = value;
            }
        }
        
        public DEVICE_CAPABILITIES_ENTRY capabilities {
            get {
                return this.capabilitiesField;
            }
            set {
                this.capabilitiesField = value;
            }
        }
        
        public int time_zone {
            get {
                return this.time_zoneField;
            }
            set {
                this.time_zoneField = value;
            }
        }
        
        public UNIT_CONFIGURATION_ENTRY unit_configuration {
            get {
                return this.unit_configurationField;
            }
            set {
                this.unit_configurationField = value;
            }
        }
        
        public DISPLAY_LANGUAGE_TYPE display_language {
            get {
                return this.display_languageField;
            }
            set {
                this.display_languageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool display_languageSpecified {
            get {
                return this.display_languageFieldSpecified;
            }
            set {
                this.display_languageFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("supported_setting_category")]
        public SETTING_CATEGORY_INFORMATION_TYPE[] supported_setting_category {
            get {
                return this.supported_setting_categoryField;
            }
            set {
                this.supported_setting_categoryField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class PRODUCT_NAME_ENTRY {
        
        private string nameField;
        
        private string absolute_nameField;
        
        public string name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        public string absolute_name {
            get {
                return this.absolute_nameField;
            }
            set {
                this.absolute_nameField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class VERSION_INFORMATION_ENTRY {
        
        private VERSION_INFORMATION_TYPE typeField;
        
        private string versionField;
        
        public VERSION_INFORMATION_TYPE type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        public string version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class UNIQUE_INFORMATION_ENTRY {
        
        private string serial_numberField;
        
        private string mac_addressField;
        
        private string pnp_idField;
        
        private string host_nameField;
        
        private string locationField;
        
        private string descriptionField;
        
        private string equipment_idField;
        
        private string asset_numberField;
        
        public string serial_number {
            get {
                return this.serial_numberField;
            }
            set {
                this.serial_numberField = value;
            }
        }
        
        public string mac_address {
            get {
                return this.mac_addressField;
            }
            set {
                this.mac_addressField = value;
            }
        }
        
        public string pnp_id {
            get {
                return this.pnp_idField;
            }
            set {
                this.pnp_idField = value;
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
        
        public string location {
            get {
                return this.locationField;
            }
            set {
                this.locationField = value;
            }
        }
        
        public string description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        public string equipment_id {
            get {
                return this.equipment_idField;
            }
            set {
                this.equipment_idField = value;
            }
        }
        
        public string asset_number {
            get {
                return this.asset_numberField;
            }
            set {
                this.asset_numberField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class NETWORK_INFORMATION_ENTRY {
        
        private ETHER_MODE_TYPE ether_modeField;
        
        private bool ether_modeFieldSpecified;
        
        private string host_nameField;
        
        private IPV4_ENTRY ipv4Field;
        
        private IPV6_ENTRY ipv6Field;
        
        private NETWORK_INTERFACE_TYPE network_interface_typeField;
        
        private bool network_interface_typeFieldSpecified;
        
        private WIRELESS_LAN_INFORMATION_ENTRY wireless_lan_informationField;
        
        private WIFI_DIRECT_INFORMATION_ENTRY wifi_direct_informationField;
        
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
                return this.ether_modeFieldSpecified;
            }
            set {
                this.ether_modeFieldSpecified = value;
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
        
        public IPV4_ENTRY ipv4 {
            get {
                return this.ipv4Field;
            }
            set {
                this.ipv4Field = value;
            }
        }
        
        public IPV6_ENTRY ipv6 {
            get {
                return this.ipv6Field;
            }
            set {
                this.ipv6Field = value;
            }
        }
        
        public NETWORK_INTERFACE_TYPE network_interface_type {
            get {
                return this.network_interface_typeField;
            }
            set {
                this.network_interface_typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool network_interface_typeSpecified {
            get {
                return this.network_interface_typeFieldSpecified;
            }
            set {
                this.network_interface_typeFieldSpecified = value;
            }
        }
        
        public WIRELESS_LAN_INFORMATION_ENTRY wireless_lan_information {
            get {
                return this.wireless_lan_informationField;
            }
            set {
                this.wireless_lan_informationField = value;
            }
        }
        
        public WIFI_DIRECT_INFORMATION_ENTRY wifi_direct_information {
            get {
                return this.wifi_direct_informationField;
            }
            set {
                this.wifi_direct_informationField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class IPV4_ENTRY {
        
        private ON_OFF_TYPE protocolField;
        
        private bool protocolFieldSpecified;
        
        private ON_OFF_TYPE dhcpField;
        
        private bool dhcpFieldSpecified;
        
        private ON_OFF_TYPE auto_ipField;
        
        private bool auto_ipFieldSpecified;
        
        private IPV4_ADDRESS_TYPE ip_addressField;
        
        private IPV4_ADDRESS_TYPE subnet_maskField;
        
        private IPV4_ADDRESS_TYPE default_gatewayField;
        
        private string domain_nameField;
        
        private IPV4_ADDRESS_TYPE primary_dns_serverField;
        
        private IPV4_ADDRESS_TYPE secondary_dns_serverField;
        
        public ON_OFF_TYPE protocol {
            get {
                return this.protocolField;
            }
            set {
                this.protocolField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool protocolSpecified {
            get {
                return this.protocolFieldSpecified;
            }
            set {
                this.protocolFieldSpecified = value;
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
        
        public string domain_name {
            get {
                return this.domain_nameField;
            }
            set {
                this.domain_nameField = value;
            }
        }
        
        public IPV4_ADDRESS_TYPE primary_dns_server {
            get {
                return this.primary_dns_serverField;
            }
            set {
                this.primary_dns_serverField = value;
            }
        }
        
        public IPV4_ADDRESS_TYPE secondary_dns_server {
            get {
                return this.secondary_dns_serverField;
            }
            set {
                this.secondary_dns_serverField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class IPV4_ADDRESS_TYPE {
        
        private string valueField;
        
        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
}
