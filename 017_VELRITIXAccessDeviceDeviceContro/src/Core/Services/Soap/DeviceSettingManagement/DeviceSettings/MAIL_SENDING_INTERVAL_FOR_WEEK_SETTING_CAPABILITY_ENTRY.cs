using System;

using System.Xml.Serialization;

namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public class MAIL_SENDING_INTERVAL_FOR_WEEK_SETTING_CAPABILITY_ENTRY {
        
        private WEEK_TYPE_CAPABILITY_ENTRY mail_sending_dateField;
        
        private VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY mail_sending_timeField;
        
        public WEEK_TYPE_CAPABILITY_ENTRY mail_sending_date {
            get {
                return this.mail_sending_dateField;
            }
            set {
                this.mail_sending_dateField = value;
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
