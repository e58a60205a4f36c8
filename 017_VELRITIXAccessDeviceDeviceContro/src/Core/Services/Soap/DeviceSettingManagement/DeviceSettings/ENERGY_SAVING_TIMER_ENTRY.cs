namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public class ENERGY_SAVING_TIMER_ENTRY
    {
        private System.DateTime sleep_in_timerField;

        [System.Xml.Serialization.XmlElementAttribute(DataType="time")]
        public System.DateTime sleep_in_timer {
            get {
                return this.sleep_in_timerField;
            }
            set {
                this.sleep_in_timerField = value;
            }
        }

        private bool sleep_in_timerFieldSpecified;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool sleep_in_timerSpecified {
            get {
                return this.sleep_in_timerFieldSpecified;
            }
            set {
                this.sleep_in_timerFieldSpecified = value;
            }
        }

        private ON_OFF_TYPE sleep_in_timer_enableField;

        public ON_OFF_TYPE sleep_in_timer_enable {
            get {
                return this.sleep_in_timer_enableField;
            }
            set {
                this.sleep_in_timer_enableField = value;
            }
        }

        private bool sleep_in_timer_enableFieldSpecified;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool sleep_in_timer_enableSpecified {
            get {
                return this.sleep_in_timer_enableFieldSpecified;
            }
            set {
                this.sleep_in_timer_enableFieldSpecified = value;
            }
        }

        private System.DateTime sleep_out_timerField;

        [System.Xml.Serialization.XmlElementAttribute(DataType="time")]
        public System.DateTime sleep_out_timer {
            get {
                return this.sleep_out_timerField;
            }
            set {
                this.sleep_out_timerField = value;
            }
        }

        private bool sleep_out_timerFieldSpecified;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool sleep_out_timerSpecified {
            get {
                return this.sleep_out_timerFieldSpecified;
            }
            set {
                this.sleep_out_timerFieldSpecified = value;
            }
        }

        private ON_OFF_TYPE sleep_out_timer_enableField;

        public ON_OFF_TYPE sleep_out_timer_enable {
            get {
                return this.sleep_out_timer_enableField;
            }
            set {
                this.sleep_out_timer_enableField = value;
            }
        }

        private bool sleep_out_timer_enableFieldSpecified;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool sleep_out_timer_enableSpecified {
            get {
                return this.sleep_out_timer_enableFieldSpecified;
            }
            set {
                this.sleep_out_timer_enableFieldSpecified = value;
            }
        }

        private WEEK_TYPE day_of_the_weekField;

        public WEEK_TYPE day_of_the_week {
            get {
                return this.day_of_the_weekField;
            }
            set {
                this.day_of_the_weekField = value;
            }
        }

        private bool day_of_the_weekFieldSpecified;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool day_of_the_weekSpecified {
            get {
                return this.day_of_the_weekFieldSpecified;
            }
            set {
                this.day_of_the_weekFieldSpecified = value;
            }
        }
    }
}
