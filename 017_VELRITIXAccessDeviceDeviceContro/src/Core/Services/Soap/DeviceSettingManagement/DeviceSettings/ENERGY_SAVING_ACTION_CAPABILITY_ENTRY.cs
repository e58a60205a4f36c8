namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public partial class ENERGY_SAVING_ACTION_CAPABILITY_ENTRY {
        
        private ON_OFF_TYPE_CAPABILITY_ENTRY enableField;
        
        private VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY retry_intervalField;
        
        private ENERGY_SAVING_ACTION_RETRY_RULE_TYPE_CAPABILITY_ENTRY retry_ruleField;
        
        private VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY retry_countField;
        
        public ON_OFF_TYPE_CAPABILITY_ENTRY enable {
            get {
                return this.enableField;
            }
            set {
                this.enableField = value;
            }
        }
        
        public VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY retry_interval {
            get {
                return this.retry_intervalField;
            }
            set {
                this.retry_intervalField = value;
            }
        }
        
        public ENERGY_SAVING_ACTION_RETRY_RULE_TYPE_CAPABILITY_ENTRY retry_rule {
            get {
                return this.retry_ruleField;
            }
            set {
                this.retry_ruleField = value;
            }
        }
        
        public VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY retry_count {
            get {
                return this.retry_countField;
            }
            set {
                this.retry_countField = value;
            }
        }
    }
}
