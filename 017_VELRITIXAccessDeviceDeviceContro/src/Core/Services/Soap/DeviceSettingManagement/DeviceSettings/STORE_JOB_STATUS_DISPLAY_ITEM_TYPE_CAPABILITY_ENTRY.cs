#pragma warning disable 1591

namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class STORE_JOB_STATUS_DISPLAY_ITEM_TYPE_CAPABILITY_ENTRY {
        
        private STORE_JOB_STATUS_DISPLAY_ITEM_TYPE[] itemField;
        
        private READ_WRITE_TYPE itemField1;
        
        private int itemField2;
        
        [System.Xml.Serialization.XmlElementAttribute("store_job_status_display_item")]
        public STORE_JOB_STATUS_DISPLAY_ITEM_TYPE[] store_job_status_display_item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
        
        public READ_WRITE_TYPE read_write {
            get {
                return this.itemField1;
            }
            set {
                this.itemField1 = value;
            }
        }
        
        public int max_occurrence {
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
