using System;

using System.Xml.Serialization;

namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public class FAX_IFAX_SENDING_RESULT_REPORT_SETTING_CAPABILITY_ENTRY {
        
        private FAX_SENDING_REPORT_TYPE_CAPABILITY_ENTRY result_report_settingField;
        
        private ON_OFF_TYPE_CAPABILITY_ENTRY sending_image_attachingField;
        
        private ATTACHMENT_IMAGE_SETTING_TYPE_CAPABILITY_ENTRY attachment_image_settingField;
        
        public FAX_SENDING_REPORT_TYPE_CAPABILITY_ENTRY result_report_setting {
            get {
                return this.result_report_settingField;
            }
            set {
                this.result_report_settingField = value;
            }
        }
        
        public ON_OFF_TYPE_CAPABILITY_ENTRY sending_image_attaching {
            get {
                return this.sending_image_attachingField;
            }
            set {
                this.sending_image_attachingField = value;
            }
        }
        
        public ATTACHMENT_IMAGE_SETTING_TYPE_CAPABILITY_ENTRY attachment_image_setting {
            get {
                return this.attachment_image_settingField;
            }
            set {
                this.attachment_image_settingField = value;
            }
        }
    }
}
