namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public class WIRELESS_LAN_ENTRY {
        
        private ON_OFF_TYPE wireless_lan_modeField;
        
        private bool wireless_lan_modeFieldSpecified;
        
        private string ssidField;
        
        private WIRELESS_LAN_AUTHENTICATION_TYPE authenticationField;
        
        private bool authenticationFieldSpecified;
        
        private string wep_keyField;
        
        private string pre_shared_keyField;
        
        private WIRELESS_LAN_ENCRYPTION_TYPE encryption_modeField;
        
        private bool encryption_modeFieldSpecified;
        
        private WIRELESS_LAN_ENCRYPTION_ALGORITHM_TYPE encryption_algorithmField;
        
        private bool encryption_algorithmFieldSpecified;
        
        private WIRELESS_LAN_WEP_KEY_INDEX_TYPE wep_key_default_indexField;
        
        private bool wep_key_default_indexFieldSpecified;
        
        private WIRELESS_LAN_IEEE_802_1X_ENTRY ieee_802_1x_informationField;
        
        private WIFI_DIRECT_ENTRY wifi_direct_informationField;
        
        private ON_OFF_TYPE regulatory_domainField;
        
        private bool regulatory_domainFieldSpecified;
        
        public ON_OFF_TYPE wireless_lan_mode {
            get {
                return this.wireless_lan_modeField;
            }
            set {
                this.wireless_lan_modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool wireless_lan_modeSpecified {
            get {
                return this.wireless_lan_modeFieldSpecified;
            }
            set {
                this.wireless_lan_modeFieldSpecified = value;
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
        
        public WIRELESS_LAN_AUTHENTICATION_TYPE authentication {
            get {
                return this.authenticationField;
            }
            set {
                this.authenticationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool authenticationSpecified {
            get {
                return this.authenticationFieldSpecified;
            }
            set {
                this.authenticationFieldSpecified = value;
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
        
        public string pre_shared_key {
            get {
                return this.pre_shared_keyField;
            }
            set {
                this.pre_shared_keyField = value;
            }
        }
        
        public WIRELESS_LAN_ENCRYPTION_TYPE encryption_mode {
            get {
                return this.encryption_modeField;
            }
            set {
                this.encryption_modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool encryption_modeSpecified {
            get {
                return this.encryption_modeFieldSpecified;
            }
            set {
                this.encryption_modeFieldSpecified = value;
            }
        }
        
        public WIRELESS_LAN_ENCRYPTION_ALGORITHM_TYPE encryption_algorithm {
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
        
        public WIRELESS_LAN_WEP_KEY_INDEX_TYPE wep_key_default_index {
            get {
                return this.wep_key_default_indexField;
            }
            set {
                this.wep_key_default_indexField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool wep_key_default_indexSpecified {
            get {
                return this.wep_key_default_indexFieldSpecified;
            }
            set {
                this.wep_key_default_indexFieldSpecified = value;
            }
        }
        
        public WIRELESS_LAN_IEEE_802_1X_ENTRY ieee_802_1x_information {
            get {
                return this.ieee_802_1x_informationField;
            }
            set {
                this.ieee_802_1x_informationField = value;
            }
        }
        
        public WIFI_DIRECT_ENTRY wifi_direct_information {
            get {
                return this.wifi_direct_informationField;
            }
            set {
                this.wifi_direct_informationField = value;
            }
        }
        
        public ON_OFF_TYPE regulatory_domain {
            get {
                return this.regulatory_domainField;
            }
            set {
                this.regulatory_domainField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool regulatory_domainSpecified {
            get {
                return this.regulatory_domainFieldSpecified;
            }
            set {
                this.regulatory_domainFieldSpecified = value;
            }
        }
    }
}
