using System;

using System.Xml.Serialization;

namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public class MAINTENANCE_MAIL_SETTING_CAPABILITY_ENTRY {
        
        private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY product_idField;
        
        private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY destinationField;
        
        private VARIABLE_TYPE_STRING_CAPABILITY_ENTRY titleField;
        
        private MAIL_SENDING_INTERVAL_SETTING_CAPABILITY_ENTRY mail_sending_intervalField;
        
        public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY product_id {
            get {
                return this.product_idField;
            }
            set {
                this.product_idField = value;
            }
        }
        
        public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY destination {
            get {
                return this.destinationField;
            }
            set {
                this.destinationField = value;
            }
        }
        
        public VARIABLE_TYPE_STRING_CAPABILITY_ENTRY title {
            get {
                return this.titleField;
            }
            set {
                this.titleField = value;
            }
        }
        
        public MAIL_SENDING_INTERVAL_SETTING_CAPABILITY_ENTRY mail_sending_interval {
            get {
                return this.mail_sending_intervalField;
            }
            set {
                this.mail_sending_intervalField = value;
            }
        }
    }
}
