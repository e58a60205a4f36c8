#pragma warning disable 1591

namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class INSPECTION_LOG_SETTING_CAPABILITY_ENTRY {
        
        private INSPECTION_LOG_SENDING_CAPABILITY_ENTRY itemField;
        
        private INSPECTION_LOG_SENDING_CAPABILITY_ENTRY itemField1;
        
        private INSPECTION_LOG_SENDING_CAPABILITY_ENTRY itemField2;
        
        public INSPECTION_LOG_SENDING_CAPABILITY_ENTRY access_log {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
        
        public INSPECTION_LOG_SENDING_CAPABILITY_ENTRY operation_log {
            get {
                return this.itemField1;
            }
            set {
                this.itemField1 = value;
            }
        }
        
        public INSPECTION_LOG_SENDING_CAPABILITY_ENTRY security_communication_log {
            get {
                return this.itemField2;
            }
            set {
                this.itemField2 = value;
            }
        }
    }
}
#pragma warning restore 1591
