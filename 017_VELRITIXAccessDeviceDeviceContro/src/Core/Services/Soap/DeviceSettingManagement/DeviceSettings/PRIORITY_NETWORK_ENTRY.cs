namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public class PRIORITY_NETWORK_ENTRY {
        
        private PRIORITY_NETWORK_TYPE modeField;
        
        private bool modeFieldSpecified;

        public PRIORITY_NETWORK_TYPE mode {
            get {
                return this.modeField;
            }
            set {
                this.modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool modeSpecified {
            get {
                return this.modeFieldSpecified;
            }
            set {
                this.modeFieldSpecified = value;
            }
        }
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.8.3928.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public class PRIORITY_NETWORK_TYPE_CAPABILITY_ENTRY {
        
        private PRIORITY_NETWORK_TYPE[] priority_networkField;
        
        private READ_WRITE_TYPE read_writeField;

        [System.Xml.Serialization.XmlElementAttribute("priority_network")]
        public PRIORITY_NETWORK_TYPE[] priority_network {
            get {
                return this.priority_networkField;
            }
            set {
                this.priority_networkField = value;
            }
        }
        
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public class PRIORITY_NETWORK_CAPABILITY_ENTRY {
        
        private PRIORITY_NETWORK_TYPE_CAPABILITY_ENTRY modeField;

        public PRIORITY_NETWORK_TYPE_CAPABILITY_ENTRY mode {
            get {
                return this.modeField;
            }
            set {
                this.modeField = value;
            }
        }
    }
}
