namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public class WIFI_DIRECT_ENTRY {
        
        private ON_OFF_TYPE wifi_direct_modeField;
        
        private bool wifi_direct_modeFieldSpecified;
        
        private IPV4_ADDRESS_TYPE ip_addressField;
        
        private string device_nameField;
        
        private ON_OFF_TYPE persistent_groupField;
        
        private bool persistent_groupFieldSpecified;
        
        private ON_OFF_TYPE auto_disconnectField;
        
        private bool auto_disconnectFieldSpecified;
        
        private int auto_disconnect_dayField;
        
        private bool auto_disconnect_dayFieldSpecified;
        
        private int auto_disconnect_hourField;
        
        private bool auto_disconnect_hourFieldSpecified;
        
        private int auto_disconnect_minField;
        
        private bool auto_disconnect_minFieldSpecified;
        
        private WIFI_DIRECT_SECURITY_TYPE securityField;
        
        private bool securityFieldSpecified;
        
        private WIFI_DIRECT_ENCRYPTION_ALGORITHM_TYPE encryption_algorithmField;
        
        private bool encryption_algorithmFieldSpecified;
        
        private WIFI_DIRECT_PASSWORD_TYPE password_typeField;
        
        private bool password_typeFieldSpecified;
        
        private string passwordField;
        
        private FREQUENCY_BAND_TYPE frequency_bandField;
        
        private bool frequency_bandFieldSpecified;
        
        public ON_OFF_TYPE wifi_direct_mode {
            get {
                return this.wifi_direct_modeField;
            }
            set {
                this.wifi_direct_modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool wifi_direct_modeSpecified {
            get {
                return this.wifi_direct_modeFieldSpecified;
            }
            set {
                this.wifi_direct_modeFieldSpecified = value;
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
        
        public string device_name {
            get {
                return this.device_nameField;
            }
            set {
                this.device_nameField = value;
            }
        }
        
        public ON_OFF_TYPE persistent_group {
            get {
                return this.persistent_groupField;
            }
            set {
                this.persistent_groupField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool persistent_groupSpecified {
            get {
                return this.persistent_groupFieldSpecified;
            }
            set {
                this.persistent_groupFieldSpecified = value;
            }
        }
        
        public ON_OFF_TYPE auto_disconnect {
            get {
                return this.auto_disconnectField;
            }
            set {
                this.auto_disconnectField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool auto_disconnectSpecified {
            get {
                return this.auto_disconnectFieldSpecified;
            }
            set {
                this.auto_disconnectFieldSpecified = value;
            }
        }
        
        public int auto_disconnect_day {
            get {
                return this.auto_disconnect_dayField;
            }
            set {
                this.auto_disconnect_dayField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool auto_disconnect_daySpecified {
            get {
                return this.auto_disconnect_dayFieldSpecified;
            }
            set {
                this.auto_disconnect_dayFieldSpecified = value;
            }
        }
        
        public int auto_disconnect_hour {
            get {
                return this.auto_disconnect_hourField;
            }
            set {
                this.auto_disconnect_hourField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool auto_disconnect_hourSpecified {
            get {
                return this.auto_disconnect_hourFieldSpecified;
            }
            set {
                this.auto_disconnect_hourFieldSpecified = value;
            }
        }
        
        public int auto_disconnect_min {
            get {
                return this.auto_disconnect_minField;
            }
            set {
                this.auto_disconnect_minField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool auto_disconnect_minSpecified {
            get {
                return this.auto_disconnect_minFieldSpecified;
            }
            set {
                this.auto_disconnect_minFieldSpecified = value;
            }
        }
        
        public WIFI_DIRECT_SECURITY_TYPE security {
            get {
                return this.securityField;
            }
            set {
                this.securityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool securitySpecified {
            get {
                return this.securityFieldSpecified;
            }
            set {
                this.securityFieldSpecified = value;
            }
        }
        
        public WIFI_DIRECT_ENCRYPTION_ALGORITHM_TYPE encryption_algorithm {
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
        
        public WIFI_DIRECT_PASSWORD_TYPE password_type {
            get {
                return this.password_typeField;
            }
            set {
                this.password_typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool password_typeSpecified {
            get {
                return this.password_typeFieldSpecified;
            }
            set {
                this.password_typeFieldSpecified = value;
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
        
        public FREQUENCY_BAND_TYPE frequency_band {
            get {
                return this.frequency_bandField;
            }
            set {
                this.frequency_bandField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool frequency_bandSpecified {
            get {
                return this.frequency_bandFieldSpecified;
            }
            set {
                this.frequency_bandFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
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
