namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public partial class ENERGY_SAVING_ACTION_RETRY_RULE_TYPE_CAPABILITY_ENTRY {
        
        private ENERGY_SAVING_ACTION_RETRY_RULE_TYPE[] energy_saving_action_retry_ruleField;
        
        private READ_WRITE_TYPE read_writeField;
        
        [System.Xml.Serialization.XmlElementAttribute("energy_saving_action_retry_rule")]
        public ENERGY_SAVING_ACTION_RETRY_RULE_TYPE[] energy_saving_action_retry_rule {
            get {
                return this.energy_saving_action_retry_ruleField;
            }
            set {
                this.energy_saving_action_retry_ruleField = value;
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
}
