namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.
    DeviceSettingManagement.DeviceSettings {
        
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
        [System.SerializableAttribute()]
        [System.Diagnostics.DebuggerStepThroughAttribute()]
        [System.ComponentModel.DesignerCategoryAttribute("code")]
        [System.Xml.Serialization.XmlTypeAttribute(Namespace=
            "http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
        public partial class XJMF_TLS_ENTRY {
            
            private ON_OFF_TYPE protocol_modeField;
            
            private bool protocol_modeFieldSpecified;
            
            private int port_numberField;
            
            private bool port_numberFieldSpecified;
            
            private AVAILABLE_NETWORK_TYPE[] available_networkField;
            
            [System.Xml.Serialization.XmlElementAttribute(Order=0)]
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
            
            [System.Xml.Serialization.XmlElementAttribute(Order=1)]
            public int port_number {
                get {
                    return this.port_numberField;
                }
                set {
                    this.port_numberField = value;
                }
            }
            
            [System.Xml.Serialization.XmlIgnoreAttribute()]
            public bool port_numberSpecified {
                get {
                    return this.port_numberFieldSpecified;
                }
                set {
                    this.port_numberFieldSpecified = value;
                }
            }
            
            [System.Xml.Serialization.XmlElementAttribute("available_network",
                Order=2)]
            public AVAILABLE_NETWORK_TYPE[] available_network {
                get {
                    return this.available_networkField;
                }
                set {
                    this.available_networkField = value;
                }
            }
        }
}
