namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceMaintance {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/information/maintenance")]
    public class EVENT_COUNTER_LOG_INFORMATION_ENTRY {
        
        private string itemField;
        
        private int counterField;
        
        /// <remarks/>
        public string item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
        
        /// <remarks/>
        public int counter {
            get {
                return this.counterField;
            }
            set {
                this.counterField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/information/maintenance")]
    public class EVENT_COUNTER_LOG_ENTRY {
        
        private EVENT_COUNTER_LOG_INFORMATION_ENTRY[] paper_jam_counter_logField;
        
        private EVENT_COUNTER_LOG_INFORMATION_ENTRY[] service_call_counter_logField;
        
        private EVENT_COUNTER_LOG_INFORMATION_ENTRY[] maintenance_counter_logField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("paper_jam_counter_log")]
        public EVENT_COUNTER_LOG_INFORMATION_ENTRY[] paper_jam_counter_log {
            get {
                return this.paper_jam_counter_logField;
            }
            set {
                this.paper_jam_counter_logField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("service_call_counter_log")]
        public EVENT_COUNTER_LOG_INFORMATION_ENTRY[] service_call_counter_log {
            get {
                return this.service_call_counter_logField;
            }
            set {
                this.service_call_counter_logField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("maintenance_counter_log")]
        public EVENT_COUNTER_LOG_INFORMATION_ENTRY[] maintenance_counter_log {
            get {
                return this.maintenance_counter_logField;
            }
            set {
                this.maintenance_counter_logField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/information/maintenance")]
    public class EVENT_LOG_INFORMATION_ENTRY {
        
        private int life_counterField;
        
        private string detailField;
        
        /// <remarks/>
        public int life_counter {
            get {
                return this.life_counterField;
            }
            set {
                this.life_counterField = value;
            }
        }
        
        /// <remarks/>
        public string detail {
            get {
                return this.detailField;
            }
            set {
                this.detailField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/information/maintenance")]
    public class EVENT_LOG_ENTRY {
        
        private EVENT_LOG_INFORMATION_ENTRY[] paper_jam_logField;
        
        private EVENT_LOG_INFORMATION_ENTRY[] service_call_logField;
        
        private EVENT_LOG_INFORMATION_ENTRY[] maintenance_logField;
        
        private EVENT_LOG_INFORMATION_ENTRY[] unknown_toner_logField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("paper_jam_log")]
        public EVENT_LOG_INFORMATION_ENTRY[] paper_jam_log {
            get {
                return this.paper_jam_logField;
            }
            set {
                this.paper_jam_logField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("service_call_log")]
        public EVENT_LOG_INFORMATION_ENTRY[] service_call_log {
            get {
                return this.service_call_logField;
            }
            set {
                this.service_call_logField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("maintenance_log")]
        public EVENT_LOG_INFORMATION_ENTRY[] maintenance_log {
            get {
                return this.maintenance_logField;
            }
            set {
                this.maintenance_logField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("unknown_toner_log")]
        public EVENT_LOG_INFORMATION_ENTRY[] unknown_toner_log {
            get {
                return this.unknown_toner_logField;
            }
            set {
                this.unknown_toner_logField = value;
            }
        }
    }
}
