namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.
    DeviceSettingManagement.DeviceSettings {
        
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
        [System.SerializableAttribute()]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlTypeAttribute(Namespace=
            "http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
        public partial class OPTION_NIC_WIFI_DIRECT_SETTING_ENTRY {
            
            private ON_OFF_TYPE wifi_direct_modeField;
            
            private bool wifi_direct_modeFieldSpecified;
            
            private string device_nameField;
            
            private int channelField;
            
            private bool channelFieldSpecified;
            
            private IPV4_ADDRESS_TYPE ip_addressField;
            
            private IPV4_ADDRESS_TYPE subnet_masksField;
            
            private IPV4_ADDRESS_TYPE start_ip_addressField;
            
            private IPV4_ADDRESS_TYPE end_ip_addressField;
            
            private int lease_timeField;
            
            private bool lease_timeFieldSpecified;
            
            private string ssidField;
            
            private string pre_shared_keyField;
            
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
            
            public string device_name {
                get {
                    return this.device_nameField;
                }
                set {
                    this.device_nameField = value;
                }
            }
            
            public int channel {
                get {
                    return this.channelField;
                }
                set {
                    this.channelField = value;
                }
            }
            
            [System.Xml.Serialization.XmlIgnoreAttribute()]
            public bool channelSpecified {
                get {
                    return this.channelFieldSpecified;
                }
                set {
                    this.channelFieldSpecified = value;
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
            
            public IPV4_ADDRESS_TYPE subnet_masks {
                get {
                    return this.subnet_masksField;
                }
                set {
                    this.subnet_masksField = value;
                }
            }
            
            public IPV4_ADDRESS_TYPE start_ip_address {
                get {
                    return this.start_ip_addressField;
                }
                set {
                    this.start_ip_addressField = value;
                }
            }
            
            public IPV4_ADDRESS_TYPE end_ip_address {
                get {
                    return this.end_ip_addressField;
                }
                set {
                    this.end_ip_addressField = value;
                }
            }
            
            public int lease_time {
                get {
                    return this.lease_timeField;
                }
                set {
                    this.lease_timeField = value;
                }
            }
            
            [System.Xml.Serialization.XmlIgnoreAttribute()]
            public bool lease_timeSpecified {
                get {
                    return this.lease_timeFieldSpecified;
                }
                set {
                    this.lease_timeFieldSpecified = value;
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
            
            public string pre_shared_key {
                get {
                    return this.pre_shared_keyField;
                }
                set {
                    this.pre_shared_keyField = value;
                }
            }
        }
}
