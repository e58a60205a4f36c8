namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public partial class ENERGY_SAVING_TIMER_CAPABILITY_ENTRY {
        
        private VARIABLE_TYPE_TIME_CAPABILITY_ENTRY sleep_in_timerField;
        
        private ON_OFF_TYPE_CAPABILITY_ENTRY sleep_in_timer_enableField;
        
        private VARIABLE_TYPE_TIME_CAPABILITY_ENTRY sleep_out_timerField;
        
        private ON_OFF_TYPE_CAPABILITY_ENTRY sleep_out_timer_enableField;
        
        private WEEK_TYPE_CAPABILITY_ENTRY day_of_the_weekField;
        
        private int max_occurrenceField;
        
        public VARIABLE_TYPE_TIME_CAPABILITY_ENTRY sleep_in_timer {
            get {
                return this.sleep_in_timerField;
            }
            set {
                this.sleep_in_timerField = value;
            }
        }
        
        public ON_OFF_TYPE_CAPABILITY_ENTRY sleep_in_timer_enable {
            get {
                return this.sleep_in_timer_enableField;
            }
            set {
                this.sleep_in_timer_enableField = value;
            }
        }
        
        public VARIABLE_TYPE_TIME_CAPABILITY_ENTRY sleep_out_timer {
            get {
                return this.sleep_out_timerField;
            }
            set {
                this.sleep_out_timerField = value;
            }
        }
        
        public ON_OFF_TYPE_CAPABILITY_ENTRY sleep_out_timer_enable {
            get {
                return this.sleep_out_timer_enableField;
            }
            set {
                this.sleep_out_timer_enableField = value;
            }
        }
        
        public WEEK_TYPE_CAPABILITY_ENTRY day_of_the_week {
            get {
                return this.day_of_the_weekField;
            }
            set {
                this.day_of_the_weekField = value;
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
