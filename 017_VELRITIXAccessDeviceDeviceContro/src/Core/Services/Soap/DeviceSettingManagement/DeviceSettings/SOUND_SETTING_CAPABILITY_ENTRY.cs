namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public partial class SOUND_SETTING_CAPABILITY_ENTRY {
        
        private VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY volumeField;
        
        private ON_OFF_TYPE_CAPABILITY_ENTRY key_confirmationField;
        
        private JOB_FINISH_SOUND_TYPE_CAPABILITY_ENTRY job_finishField;
        
        private ON_OFF_TYPE_CAPABILITY_ENTRY readyField;
        
        private ON_OFF_TYPE_CAPABILITY_ENTRY warningField;
        
        private ON_OFF_TYPE_CAPABILITY_ENTRY usb_key_board_key_confirmationField;
        
        private SOUND_TYPE_CAPABILITY_ENTRY sound_typeField;
        
        public VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY volume {
            get {
                return this.volumeField;
            }
            set {
                this.volumeField = value;
            }
        }
        
        public ON_OFF_TYPE_CAPABILITY_ENTRY key_confirmation {
            get {
                return this.key_confirmationField;
            }
            set {
                this.key_confirmationField = value;
            }
        }
        
        public JOB_FINISH_SOUND_TYPE_CAPABILITY_ENTRY job_finish {
            get {
                return this.job_finishField;
            }
            set {
                this.job_finishField = value;
            }
        }
        
        public ON_OFF_TYPE_CAPABILITY_ENTRY ready {
            get {
                return this.readyField;
            }
            set {
                this.readyField = value;
            }
        }
        
        public ON_OFF_TYPE_CAPABILITY_ENTRY warning {
            get {
                return this.warningField;
            }
            set {
                this.warningField = value;
            }
        }
        
        public ON_OFF_TYPE_CAPABILITY_ENTRY usb_key_board_key_confirmation {
            get {
                return this.usb_key_board_key_confirmationField;
            }
            set {
                this.usb_key_board_key_confirmationField = value;
            }
        }
        
        public SOUND_TYPE_CAPABILITY_ENTRY sound_type {
            get {
                return this.sound_typeField;
            }
            set {
                this.sound_typeField = value;
            }
        }
    }
}
