namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public class ENERGY_SAVING_ACTION_ENTRY
    {
        private ON_OFF_TYPE enableField;

        public ON_OFF_TYPE enable {
            get {
                return this.enableField;
            }
            set {
                this.enableField = value;
            }
        }

        private bool enableFieldSpecified;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool enableSpecified {
            get {
                return this.enableFieldSpecified;
            }
            set {
                this.enableFieldSpecified = value;
            }
        }

        private int retry_intervalField;

        public int retry_interval {
            get {
                return this.retry_intervalField;
            }
            set {
                this.retry_intervalField = value;
            }
        }

        private bool retry_intervalFieldSpecified;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool retry_intervalSpecified {
            get {
                return this.retry_intervalFieldSpecified;
            }
            set {
                this.retry_intervalFieldSpecified = value;
            }
        }

        private ENERGY_SAVING_ACTION_RETRY_RULE_TYPE retry_ruleField;

        public ENERGY_SAVING_ACTION_RETRY_RULE_TYPE retry_rule {
            get {
                return this.retry_ruleField;
            }
            set {
                this.retry_ruleField = value;
            }
        }

        private bool retry_ruleFieldSpecified;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool retry_ruleSpecified {
            get {
                return this.retry_ruleFieldSpecified;
            }
            set {
                this.retry_ruleFieldSpecified = value;
            }
        }

        private int retry_countField;

        public int retry_count {
            get {
                return this.retry_countField;
            }
            set {
                this.retry_countField = value;
            }
        }

        private bool retry_countFieldSpecified;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool retry_countSpecified {
            get {
                return this.retry_countFieldSpecified;
            }
            set {
                this.retry_countFieldSpecified = value;
            }
        }
    }
}
