namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.7.2556.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public class SYSLOG_PROTOCOL_TYPE_CAPABILITY_ENTRY {
        
        private SYSLOG_PROTOCOL_TYPE[] syslog_protocolField;
        
        private READ_WRITE_TYPE read_writeField;

        [System.Xml.Serialization.XmlElementAttribute("syslog_protocol", Order=0)]
        public SYSLOG_PROTOCOL_TYPE[] syslog_protocol {
            get {
                return this.syslog_protocolField;
            }
            set {
                this.syslog_protocolField = value;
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public class SYSLOG_CAPABILITY_ENTRY {
        
        private ON_OFF_TYPE_CAPABILITY_ENTRY syslog_modeField;
        
        private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY server_nameField;
        
        private VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY port_numberField;
        
        private SYSLOG_PROTOCOL_TYPE_CAPABILITY_ENTRY protocol_modeField;
        
        private ON_OFF_TYPE_CAPABILITY_ENTRY tls_modeField;
        
        private VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY facility_numberField;
        
        private VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY severity_modeField;
        
        private ON_OFF_TYPE_CAPABILITY_ENTRY unsent_log_modeField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ON_OFF_TYPE_CAPABILITY_ENTRY syslog_mode {
            get {
                return this.syslog_modeField;
            }
            set {
                this.syslog_modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY server_name {
            get {
                return this.server_nameField;
            }
            set {
                this.server_nameField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY port_number {
            get {
                return this.port_numberField;
            }
            set {
                this.port_numberField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public SYSLOG_PROTOCOL_TYPE_CAPABILITY_ENTRY protocol_mode {
            get {
                return this.protocol_modeField;
            }
            set {
                this.protocol_modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public ON_OFF_TYPE_CAPABILITY_ENTRY tls_mode {
            get {
                return this.tls_modeField;
            }
            set {
                this.tls_modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY facility_number {
            get {
                return this.facility_numberField;
            }
            set {
                this.facility_numberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY severity_mode {
            get {
                return this.severity_modeField;
            }
            set {
                this.severity_modeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public ON_OFF_TYPE_CAPABILITY_ENTRY unsent_log_mode {
            get {
                return this.unsent_log_modeField;
            }
            set {
                this.unsent_log_modeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "4.6.1055.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public class SYSLOG_ENTRY {
        
        private ON_OFF_TYPE syslog_modeField;
        
        private bool syslog_modeFieldSpecified;
        
        private string server_nameField;
        
        private int port_numberField;
        
        private bool port_numberFieldSpecified;
        
        private SYSLOG_PROTOCOL_TYPE protocol_modeField;
        
        private bool protocol_modeFieldSpecified;
        
        private ON_OFF_TYPE tls_modeField;
        
        private bool tls_modeFieldSpecified;
        
        private int facility_numberField;
        
        private bool facility_numberFieldSpecified;
        
        private int severity_modeField;
        
        private bool severity_modeFieldSpecified;
        
        private ON_OFF_TYPE unsent_log_modeField;
        
        private bool unsent_log_modeFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ON_OFF_TYPE syslog_mode {
            get {
                return this.syslog_modeField;
            }
            set {
                this.syslog_modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool syslog_modeSpecified {
            get {
                return this.syslog_modeFieldSpecified;
            }
            set {
                this.syslog_modeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string server_name {
            get {
                return this.server_nameField;
            }
            set {
                this.server_nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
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
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public SYSLOG_PROTOCOL_TYPE protocol_mode {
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
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public ON_OFF_TYPE tls_mode {
            get {
                return this.tls_modeField;
            }
            set {
                this.tls_modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool tls_modeSpecified {
            get {
                return this.tls_modeFieldSpecified;
            }
            set {
                this.tls_modeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public int facility_number {
            get {
                return this.facility_numberField;
            }
            set {
                this.facility_numberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool facility_numberSpecified {
            get {
                return this.facility_numberFieldSpecified;
            }
            set {
                this.facility_numberFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public int severity_mode {
            get {
                return this.severity_modeField;
            }
            set {
                this.severity_modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool severity_modeSpecified {
            get {
                return this.severity_modeFieldSpecified;
            }
            set {
                this.severity_modeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public ON_OFF_TYPE unsent_log_mode {
            get {
                return this.unsent_log_modeField;
            }
            set {
                this.unsent_log_modeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool unsent_log_modeSpecified {
            get {
                return this.unsent_log_modeFieldSpecified;
            }
            set {
                this.unsent_log_modeFieldSpecified = value;
            }
        }
    }
}
