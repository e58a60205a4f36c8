using System;

using System.Xml.Serialization;

namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public class MAIL_SENDING_INTERVAL_FOR_MONTH_SETTING_CAPABILITY_ENTRY {
        
        private VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY mail_sending_dateField;
        
        private MONTH_SETTING_CAPABILITY_ENTRY target_monthField;
        
        private VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY mail_sending_timeField;
        
        public VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY mail_sending_date {
            get {
                return this.mail_sending_dateField;
            }
            set {
                this.mail_sending_dateField = value;
            }
        }
        
        public MONTH_SETTING_CAPABILITY_ENTRY target_month {
            get {
                return this.target_monthField;
            }
            set {
                this.target_monthField = value;
            }
        }
        
        public VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY mail_sending_time {
            get {
                return this.mail_sending_timeField;
            }
            set {
                this.mail_sending_timeField = value;
            }
        }
    }
}
