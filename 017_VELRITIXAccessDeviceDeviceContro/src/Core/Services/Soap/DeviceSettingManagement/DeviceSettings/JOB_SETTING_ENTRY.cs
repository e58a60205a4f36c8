namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings
{
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public partial class JOB_SETTING_ENTRY {
        
        private JOB_NAME_SETTING_ENTRY job_name_setting_entryField;
        
        private SCAN_JOB_SETTING_ENTRY scan_setting_entryField;
        
        private PRINT_JOB_SETTING_ENTRY print_setting_entryField;
        
        private FILE_JOB_SETTING_ENTRY file_setting_entryField;
        
        private COPY_JOB_SETTING_ENTRY copy_setting_entryField;
        
        private FINISH_JOB_SETTING_ENTRY finish_setting_entryField;
        
        private SEND_JOB_SETTING_ENTRY send_setting_entryField;
        
        private SEND_ENCRYPTION_TYPE[] send_encryption_entryField;
        
        public JOB_NAME_SETTING_ENTRY job_name_setting_entry {
            get {
                return this.job_name_setting_entryField;
            }
            set {
                this.job_name_setting_entryField = value;
            }
        }
        
        public SCAN_JOB_SETTING_ENTRY scan_setting_entry {
            get {
                return this.scan_setting_entryField;
            }
            set {
                this.scan_setting_entryField = value;
            }
        }
        
        public PRINT_JOB_SETTING_ENTRY print_setting_entry {
            get {
                return this.print_setting_entryField;
            }
            set {
                this.print_setting_entryField = value;
            }
        }
        
        public FILE_JOB_SETTING_ENTRY file_setting_entry {
            get {
                return this.file_setting_entryField;
            }
            set {
                this.file_setting_entryField = value;
            }
        }
        
        public COPY_JOB_SETTING_ENTRY copy_setting_entry {
            get {
                return this.copy_setting_entryField;
            }
            set {
                this.copy_setting_entryField = value;
            }
        }
        
        public FINISH_JOB_SETTING_ENTRY finish_setting_entry {
            get {
                return this.finish_setting_entryField;
            }
            set {
                this.finish_setting_entryField = value;
            }
        }
        
        public SEND_JOB_SETTING_ENTRY send_setting_entry {
            get {
                return this.send_setting_entryField;
            }
            set {
                this.send_setting_entryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayItemAttribute("send_encryption", IsNullable=false)]
        public SEND_ENCRYPTION_TYPE[] send_encryption_entry {
            get {
                return this.send_encryption_entryField;
            }
            set {
                this.send_encryption_entryField = value;
            }
        }
    }
}
