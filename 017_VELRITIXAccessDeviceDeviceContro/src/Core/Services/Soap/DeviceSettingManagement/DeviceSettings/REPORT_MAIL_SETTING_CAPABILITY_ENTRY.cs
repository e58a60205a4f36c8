using System;

using System.Xml.Serialization;

namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public class REPORT_MAIL_SETTING_CAPABILITY_ENTRY {
        
        private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY titleField;
        
        private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY e_mail_addressField;
        
        private EVENT_MAIL_SETTING_CAPABILITY_ENTRY event_mail_settingField;
        
        private SCHEDULED_REPORT_MAIL_SETTING_CAPABILITY_ENTRY scheduled_report_settingField;
        
        private int max_occurrenceField;
        
        public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY title {
            get {
                return this.titleField;
            }
            set {
                this.titleField = value;
            }
        }
        
        public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY e_mail_address {
            get {
                return this.e_mail_addressField;
            }
            set {
                this.e_mail_addressField = value;
            }
        }
        
        public EVENT_MAIL_SETTING_CAPABILITY_ENTRY event_mail_setting {
            get {
                return this.event_mail_settingField;
            }
            set {
                this.event_mail_settingField = value;
            }
        }
        
        public SCHEDULED_REPORT_MAIL_SETTING_CAPABILITY_ENTRY scheduled_report_setting {
            get {
                return this.scheduled_report_settingField;
            }
            set {
                this.scheduled_report_settingField = value;
            }
        }
        
        public int max_occurrence {
            get {
                return this.max_occurrenceField;
            }
            set {
                this.max_occurrenceField = value;
            }
        }
    }
}
