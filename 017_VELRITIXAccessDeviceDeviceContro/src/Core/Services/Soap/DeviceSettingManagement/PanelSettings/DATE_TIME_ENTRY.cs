namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/panel_setting")]
    public class DATE_TIME_ENTRY {
        
        private int secondField;
        
        private int minuteField;
        
        private int hourField;
        
        private int dayField;
        
        private int monthField;
        
        private int yearField;
        
        private int wdayField;
        
        private int ydayField;
        
        private int is_dstField;
        
        private int time_zoneField;

        public int second {
            get {
                return this.secondField;
            }
            set {
                this.secondField = value;
            }
        }

        public int minute {
            get {
                return this.minuteField;
            }
            set {
                this.minuteField = value;
            }
        }

        public int hour {
            get {
                return this.hourField;
            }
            set {
                this.hourField = value;
            }
        }

        public int day {
            get {
                return this.dayField;
            }
            set {
                this.dayField = value;
            }
        }

        public int month {
            get {
                return this.monthField;
            }
            set {
                this.monthField = value;
            }
        }

        public int year {
            get {
                return this.yearField;
            }
            set {
                this.yearField = value;
            }
        }

        public int wday {
            get {
                return this.wdayField;
            }
            set {
                this.wdayField = value;
            }
        }

        public int yday {
            get {
                return this.ydayField;
            }
            set {
                this.ydayField = value;
            }
        }

        public int is_dst {
            get {
                return this.is_dstField;
            }
            set {
                this.is_dstField = value;
            }
        }

        public int time_zone {
            get {
                return this.time_zoneField;
            }
            set {
                this.time_zoneField = value;
            }
        }
    }
}
