using System;

using System.Xml.Serialization;

namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public class EVENT_MAIL_SETTING_CAPABILITY_ENTRY {
        
        private VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY report_intervalField;
        
        private ON_OFF_TYPE_CAPABILITY_ENTRY paper_empty_settingField;
        
        private ON_OFF_TYPE_CAPABILITY_ENTRY toner_low_settingField;
        
        private ON_OFF_TYPE_CAPABILITY_ENTRY toner_empty_settingField;
        
        private ON_OFF_TYPE_CAPABILITY_ENTRY cover_open_settingField;
        
        private ON_OFF_TYPE_CAPABILITY_ENTRY paper_jam_settingField;
        
        private ON_OFF_TYPE_CAPABILITY_ENTRY other_errors_settingField;
        
        private ON_OFF_TYPE_CAPABILITY_ENTRY near_full_waste_tonerField;
        
        private ON_OFF_TYPE_CAPABILITY_ENTRY full_waste_tonerField;
        
        private ON_OFF_TYPE_CAPABILITY_ENTRY sanitization_startField;
        
        private ON_OFF_TYPE_CAPABILITY_ENTRY unsent_log_notificationField;
        
        private ON_OFF_TYPE_CAPABILITY_ENTRY maintenance_time_soonField;
        
        private ON_OFF_TYPE_CAPABILITY_ENTRY maintenance_timeField;
        
        public VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY report_interval {
            get {
                return this.report_intervalField;
            }
            set {
                this.report_intervalField = value;
            }
        }
        
        public ON_OFF_TYPE_CAPABILITY_ENTRY paper_empty_setting {
            get {
                return this.paper_empty_settingField;
            }
            set {
                this.paper_empty_settingField = value;
            }
        }
        
        public ON_OFF_TYPE_CAPABILITY_ENTRY toner_low_setting {
            get {
                return this.toner_low_settingField;
            }
            set {
                this.toner_low_settingField = value;
            }
        }
        
        public ON_OFF_TYPE_CAPABILITY_ENTRY toner_empty_setting {
            get {
                return this.toner_empty_settingField;
            }
            set {
                this.toner_empty_settingField = value;
            }
        }
        
        public ON_OFF_TYPE_CAPABILITY_ENTRY cover_open_setting {
            get {
                return this.cover_open_settingField;
            }
            set {
                this.cover_open_settingField = value;
            }
        }
        
        public ON_OFF_TYPE_CAPABILITY_ENTRY paper_jam_setting {
            get {
                return this.paper_jam_settingField;
            }
            set {
                this.paper_jam_settingField = value;
            }
        }
        
        public ON_OFF_TYPE_CAPABILITY_ENTRY other_errors_setting {
            get {
                return this.other_errors_settingField;
            }
            set {
                this.other_errors_settingField = value;
            }
        }
        
        public ON_OFF_TYPE_CAPABILITY_ENTRY near_full_waste_toner {
            get {
                return this.near_full_waste_tonerField;
            }
            set {
                this.near_full_waste_tonerField = value;
            }
        }
        
        public ON_OFF_TYPE_CAPABILITY_ENTRY full_waste_toner {
            get {
                return this.full_waste_tonerField;
            }
            set {
                this.full_waste_tonerField = value;
            }
        }
        
        public ON_OFF_TYPE_CAPABILITY_ENTRY sanitization_start {
            get {
                return this.sanitization_startField;
            }
            set {
                this.sanitization_startField = value;
            }
        }
        
        public ON_OFF_TYPE_CAPABILITY_ENTRY unsent_log_notification {
            get {
                return this.unsent_log_notificationField;
            }
            set {
                this.unsent_log_notificationField = value;
            }
        }
        
        public ON_OFF_TYPE_CAPABILITY_ENTRY maintenance_time_soon {
            get {
                return this.maintenance_time_soonField;
            }
            set {
                this.maintenance_time_soonField = value;
            }
        }
        
        public ON_OFF_TYPE_CAPABILITY_ENTRY maintenance_time {
            get {
                return this.maintenance_timeField;
            }
            set {
                this.maintenance_timeField = value;
            }
        }
    }
}
