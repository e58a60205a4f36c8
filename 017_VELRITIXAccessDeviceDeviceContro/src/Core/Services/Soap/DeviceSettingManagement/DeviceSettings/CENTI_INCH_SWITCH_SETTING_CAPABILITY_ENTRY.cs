namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/device_setting")]
    public partial class CENTI_INCH_SWITCH_SETTING_CAPABILITY_ENTRY {
        
        private INPUT_INCH_CENTIMETER_TYPE_CAPABILITY_ENTRY input_inch_centimeter_switch_settingField;
        
        private INPUT_INCH_CENTIMETER_TYPE_CAPABILITY_ENTRY original_auto_detect_inch_centimeter_switch_settingField;
        
        public INPUT_INCH_CENTIMETER_TYPE_CAPABILITY_ENTRY input_inch_centimeter_switch_setting {
            get {
                return this.input_inch_centimeter_switch_settingField;
            }
            set {
                this.input_inch_centimeter_switch_settingField = value;
            }
        }
        
        public INPUT_INCH_CENTIMETER_TYPE_CAPABILITY_ENTRY original_auto_detect_inch_centimeter_switch_setting {
            get {
                return this.original_auto_detect_inch_centimeter_switch_settingField;
            }
            set {
                this.original_auto_detect_inch_centimeter_switch_settingField = value;
            }
        }
    }
}
