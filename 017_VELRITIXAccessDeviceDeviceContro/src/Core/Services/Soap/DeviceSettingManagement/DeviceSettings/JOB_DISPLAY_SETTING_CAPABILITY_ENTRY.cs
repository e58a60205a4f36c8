#pragma warning disable 1591

namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class JOB_DISPLAY_SETTING_CAPABILITY_ENTRY {
        
        private PJL_JOB_NAME_DISPLAY_TYPE_CAPABILITY_ENTRY itemField;
        
        private ON_OFF_TYPE_CAPABILITY_ENTRY itemField1;
        
        private PRINT_JOB_STATUS_DISPLAY_ITEM_TYPE_CAPABILITY_ENTRY itemField2;
        
        private SEND_JOB_STATUS_DISPLAY_ITEM_TYPE_CAPABILITY_ENTRY itemField3;
        
        private STORE_JOB_STATUS_DISPLAY_ITEM_TYPE_CAPABILITY_ENTRY itemField4;
        
        private JOB_LOG_DISPLAY_MODE_TYPE_CAPABILITY_ENTRY itemField5;
        
        private JOB_LOG_DISPLAY_MODE_TYPE_CAPABILITY_ENTRY itemField6;
        
        private ON_OFF_TYPE_CAPABILITY_ENTRY itemField7;
        
        public PJL_JOB_NAME_DISPLAY_TYPE_CAPABILITY_ENTRY pjl_job_name_display {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
        
        public ON_OFF_TYPE_CAPABILITY_ENTRY pjl_user_name_display {
            get {
                return this.itemField1;
            }
            set {
                this.itemField1 = value;
            }
        }
        
        public PRINT_JOB_STATUS_DISPLAY_ITEM_TYPE_CAPABILITY_ENTRY print_job_status_display_item {
            get {
                return this.itemField2;
            }
            set {
                this.itemField2 = value;
            }
        }
        
        public SEND_JOB_STATUS_DISPLAY_ITEM_TYPE_CAPABILITY_ENTRY send_job_status_display_item {
            get {
                return this.itemField3;
            }
            set {
                this.itemField3 = value;
            }
        }
        
        public STORE_JOB_STATUS_DISPLAY_ITEM_TYPE_CAPABILITY_ENTRY store_job_status_display_item {
            get {
                return this.itemField4;
            }
            set {
                this.itemField4 = value;
            }
        }
        
        public JOB_LOG_DISPLAY_MODE_TYPE_CAPABILITY_ENTRY job_status_display_mode {
            get {
                return this.itemField5;
            }
            set {
                this.itemField5 = value;
            }
        }
        
        public JOB_LOG_DISPLAY_MODE_TYPE_CAPABILITY_ENTRY fax_communication_log_display_mode {
            get {
                return this.itemField6;
            }
            set {
                this.itemField6 = value;
            }
        }
        
        public ON_OFF_TYPE_CAPABILITY_ENTRY job_mask_setting {
            get {
                return this.itemField7;
            }
            set {
                this.itemField7 = value;
            }
        }
    }
}
#pragma warning restore 1591
