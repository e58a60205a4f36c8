namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public partial class SCAN_ORIGINAL_SETTING_CAPABILITY_ENTRY {
        
        private CUSTOM_MEDIA_SIZE_CAPABILITY_ENTRY scan_original_custom_sizeField;
        
        private SCAN_ORIGINAL_AUTO_DETECT_SWITCH_CAPABILITY_ENTRY scan_original_size_auto_detect_switchField;
        
        private OCCURRENCE_ON_OFF_TYPE_CAPABILITY_ENTRY scan_original_custom_size_enableField;
        
        private SCAN_ORIGINAL_UNDETECTED_ORIGINAL_SETTING_CAPABILITY_ENTRY scan_original_undetected_original_settingField;
        
        public CUSTOM_MEDIA_SIZE_CAPABILITY_ENTRY scan_original_custom_size {
            get {
                return this.scan_original_custom_sizeField;
            }
            set {
                this.scan_original_custom_sizeField = value;
            }
        }
        
        public SCAN_ORIGINAL_AUTO_DETECT_SWITCH_CAPABILITY_ENTRY scan_original_size_auto_detect_switch {
            get {
                return this.scan_original_size_auto_detect_switchField;
            }
            set {
                this.scan_original_size_auto_detect_switchField = value;
            }
        }
        
        public OCCURRENCE_ON_OFF_TYPE_CAPABILITY_ENTRY scan_original_custom_size_enable {
            get {
                return this.scan_original_custom_size_enableField;
            }
            set {
                this.scan_original_custom_size_enableField = value;
            }
        }
        
        public SCAN_ORIGINAL_UNDETECTED_ORIGINAL_SETTING_CAPABILITY_ENTRY scan_original_undetected_original_setting {
            get {
                return this.scan_original_undetected_original_settingField;
            }
            set {
                this.scan_original_undetected_original_settingField = value;
            }
        }
    }
}
