using System;

using System.Xml.Serialization;

namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public class DESTINATION_INDICATION_RULE_TYPE_CAPABILITY_ENTRY {
        
        private DESTINATION_INDICATION_RULE_TYPE[] destination_indication_ruleField;
        
        private READ_WRITE_TYPE read_writeField;
        
        [System.Xml.Serialization.XmlElementAttribute("destination_indication_rule")]
        public DESTINATION_INDICATION_RULE_TYPE[] destination_indication_rule {
            get {
                return this.destination_indication_ruleField;
            }
            set {
                this.destination_indication_ruleField = value;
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
