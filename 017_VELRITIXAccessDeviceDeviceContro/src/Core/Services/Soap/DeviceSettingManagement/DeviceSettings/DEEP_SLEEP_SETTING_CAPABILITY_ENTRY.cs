namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public partial class DEEP_SLEEP_SETTING_CAPABILITY_ENTRY {
        
        private STATE_SHIFT_PERMISSION_CAPABILITY_ENTRY networkField;
        
        private STATE_SHIFT_PERMISSION_CAPABILITY_ENTRY usb_cableField;
        
        private STATE_SHIFT_PERMISSION_CAPABILITY_ENTRY ram_diskField;
        
        private STATE_SHIFT_PERMISSION_CAPABILITY_ENTRY ic_card_readerField;
        
        private STATE_SHIFT_PERMISSION_CAPABILITY_ENTRY option_nicField;
        
        private STATE_SHIFT_PERMISSION_CAPABILITY_ENTRY faxField;
        
        private STATE_SHIFT_PERMISSION_CAPABILITY_ENTRY parallelField;
        
        private STATE_SHIFT_PERMISSION_CAPABILITY_ENTRY hypas_applicationField;
        
        public STATE_SHIFT_PERMISSION_CAPABILITY_ENTRY network {
            get {
                return this.networkField;
            }
            set {
                this.networkField = value;
            }
        }
        
        public STATE_SHIFT_PERMISSION_CAPABILITY_ENTRY usb_cable {
            get {
                return this.usb_cableField;
            }
            set {
                this.usb_cableField = value;
            }
        }
        
        public STATE_SHIFT_PERMISSION_CAPABILITY_ENTRY ram_disk {
            get {
                return this.ram_diskField;
            }
            set {
                this.ram_diskField = value;
            }
        }
        
        public STATE_SHIFT_PERMISSION_CAPABILITY_ENTRY ic_card_reader {
            get {
                return this.ic_card_readerField;
            }
            set {
                this.ic_card_readerField = value;
            }
        }
        
        public STATE_SHIFT_PERMISSION_CAPABILITY_ENTRY option_nic {
            get {
                return this.option_nicField;
            }
            set {
                this.option_nicField = value;
            }
        }
        
        public STATE_SHIFT_PERMISSION_CAPABILITY_ENTRY fax {
            get {
                return this.faxField;
            }
            set {
                this.faxField = value;
            }
        }
        
        public STATE_SHIFT_PERMISSION_CAPABILITY_ENTRY parallel {
            get {
                return this.parallelField;
            }
            set {
                this.parallelField = value;
            }
        }
        
        public STATE_SHIFT_PERMISSION_CAPABILITY_ENTRY hypas_application {
            get {
                return this.hypas_applicationField;
            }
            set {
                this.hypas_applicationField = value;
            }
        }
    }
}
