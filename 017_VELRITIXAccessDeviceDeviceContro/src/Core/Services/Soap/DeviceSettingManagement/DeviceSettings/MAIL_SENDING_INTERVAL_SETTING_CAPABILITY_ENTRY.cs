using System;

using System.Xml.Serialization;

namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public class MAIL_SENDING_INTERVAL_SETTING_CAPABILITY_ENTRY {
        
        private MAIL_SENDING_INTERVAL_TYPE_CAPABILITY_ENTRY interval_typeField;
        
        private MAIL_SENDING_INTERVAL_FOR_MONTH_SETTING_CAPABILITY_ENTRY interval_for_monthField;
        
        private MAIL_SENDING_INTERVAL_FOR_WEEK_SETTING_CAPABILITY_ENTRY interval_for_weekField;
        
        private VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY interval_for_dayField;
        
        private VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY interval_for_timeField;
        
        public MAIL_SENDING_INTERVAL_TYPE_CAPABILITY_ENTRY interval_type {
            get {
                return this.interval_typeField;
            }
            set {
                this.interval_typeField = value;
            }
        }
        
        public MAIL_SENDING_INTERVAL_FOR_MONTH_SETTING_CAPABILITY_ENTRY interval_for_month {
            get {
                return this.interval_for_monthField;
            }
            set {
                this.interval_for_monthField = value;
            }
        }
        
        public MAIL_SENDING_INTERVAL_FOR_WEEK_SETTING_CAPABILITY_ENTRY interval_for_week {
            get {
                return this.interval_for_weekField;
            }
            set {
                this.interval_for_weekField = value;
            }
        }
        
        public VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY interval_for_day {
            get {
                return this.interval_for_dayField;
            }
            set {
                this.interval_for_dayField = value;
            }
        }
        
        public VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY interval_for_time {
            get {
                return this.interval_for_timeField;
            }
            set {
                this.interval_for_timeField = value;
            }
        }
    }
}
