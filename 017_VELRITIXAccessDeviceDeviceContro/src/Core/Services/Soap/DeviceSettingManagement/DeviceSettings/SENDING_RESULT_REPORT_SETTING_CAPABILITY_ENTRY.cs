using System;

using System.Xml.Serialization;

namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public class SENDING_RESULT_REPORT_SETTING_CAPABILITY_ENTRY {
        
        private FAX_IFAX_SENDING_RESULT_REPORT_SETTING_CAPABILITY_ENTRY fax_ifax_sending_result_report_settingField;
        
        private SENDING_REPORT_TYPE_CAPABILITY_ENTRY others_result_report_settingField;
        
        private CANCEL_ACTION_SETTING_TYPE_CAPABILITY_ENTRY cancel_action_settingField;
        
        private DESTINATION_INDICATION_RULE_TYPE_CAPABILITY_ENTRY destination_indication_ruleField;
        
        public FAX_IFAX_SENDING_RESULT_REPORT_SETTING_CAPABILITY_ENTRY fax_ifax_sending_result_report_setting {
            get {
                return this.fax_ifax_sending_result_report_settingField;
            }
            set {
                this.fax_ifax_sending_result_report_settingField = value;
            }
        }
        
        public SENDING_REPORT_TYPE_CAPABILITY_ENTRY others_result_report_setting {
            get {
                return this.others_result_report_settingField;
            }
            set {
                this.others_result_report_settingField = value;
            }
        }
        
        public CANCEL_ACTION_SETTING_TYPE_CAPABILITY_ENTRY cancel_action_setting {
            get {
                return this.cancel_action_settingField;
            }
            set {
                this.cancel_action_settingField = value;
            }
        }
        
        public DESTINATION_INDICATION_RULE_TYPE_CAPABILITY_ENTRY destination_indication_rule {
            get {
                return this.destination_indication_ruleField;
            }
            set {
                this.destination_indication_ruleField = value;
            }
        }
    }
}
