using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml;
using System.Xml.Serialization;
using System;

namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public partial class MAIL_SENDING_INTERVAL_SETTING_ENTRY {
        
        private MAIL_SENDING_INTERVAL_TYPE interval_typeField;
        
        private bool interval_typeFieldSpecified;
        
        private MAIL_SENDING_INTERVAL_FOR_MONTH_SETTING_ENTRY interval_for_monthField;
        
        private MAIL_SENDING_INTERVAL_FOR_WEEK_SETTING_ENTRY interval_for_weekField;
        
        private int interval_for_dayField;
        
        private bool interval_for_dayFieldSpecified;
        
        private int interval_for_timeField;
        
        private bool interval_for_timeFieldSpecified;
        
        /// <remarks/>
        public MAIL_SENDING_INTERVAL_TYPE interval_type {
            get {
                return this.interval_typeField;
            }
            set {
                this.interval_typeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool interval_typeSpecified {
            get {
                return this.interval_typeFieldSpecified;
            }
            set {
                this.interval_typeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public MAIL_SENDING_INTERVAL_FOR_MONTH_SETTING_ENTRY interval_for_month {
            get {
                return this.interval_for_monthField;
            }
            set {
                this.interval_for_monthField = value;
            }
        }
        
        /// <remarks/>
        public MAIL_SENDING_INTERVAL_FOR_WEEK_SETTING_ENTRY interval_for_week {
            get {
                return this.interval_for_weekField;
            }
            set {
                this.interval_for_weekField = value;
            }
        }
        
        /// <remarks/>
        public int interval_for_day {
            get {
                return this.interval_for_dayField;
            }
            set {
                this.interval_for_dayField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool interval_for_daySpecified {
            get {
                return this.interval_for_dayFieldSpecified;
            }
            set {
                this.interval_for_dayFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public int interval_for_time {
            get {
                return this.interval_for_timeField;
            }
            set {
                this.interval_for_timeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool interval_for_timeSpecified {
            get {
                return this.interval_for_timeFieldSpecified;
            }
            set {
                this.interval_for_timeFieldSpecified = value;
            }
        }
    }
}
