#pragma warning disable CS1591

namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.UserList
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/user_list")]
    public partial class DATE_TIME_ENTRY
    {
        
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
        
        /// <remarks/>
        public int second
        {
            get
            {
                return this.secondField;
            }
            set
            {
                this.secondField = value;
            }
        }
        
        /// <remarks/>
        public int minute
        {
            get
            {
                return this.minuteField;
            }
            set
            {
                this.minuteField = value;
            }
        }
        
        /// <remarks/>
        public int hour
        {
            get
            {
                return this.hourField;
            }
            set
            {
                this.hourField = value;
            }
        }
        
        /// <remarks/>
        public int day
        {
            get
            {
                return this.dayField;
            }
            set
            {
                this.dayField = value;
            }
        }
        
        /// <remarks/>
        public int month
        {
            get
            {
                return this.monthField;
            }
            set
            {
                this.monthField = value;
            }
        }
        
        /// <remarks/>
        public int year
        {
            get
            {
                return this.yearField;
            }
            set
            {
                this.yearField = value;
            }
        }
        
        /// <remarks/>
        public int wday
        {
            get
            {
                return this.wdayField;
            }
            set
            {
                this.wdayField = value;
            }
        }
        
        /// <remarks/>
        public int yday
        {
            get
            {
                return this.ydayField;
            }
            set
            {
                this.ydayField = value;
            }
        }
        
        /// <remarks/>
        public int is_dst
        {
            get
            {
                return this.is_dstField;
            }
            set
            {
                this.is_dstField = value;
            }
        }
        
        /// <remarks/>
        public int time_zone
        {
            get
            {
                return this.time_zoneField;
            }
            set
            {
                this.time_zoneField = value;
            }
        }
    }
}
