namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public class CENTI_INCH_SWITCH_SETTING_ENTRY
    {
        private INPUT_INCH_CENTIMETER_TYPE input_inch_centimeter_switch_settingField;

        public INPUT_INCH_CENTIMETER_TYPE input_inch_centimeter_switch_setting {
            get {
                return this.input_inch_centimeter_switch_settingField;
            }
            set {
                this.input_inch_centimeter_switch_settingField = value;
            }
        }

        private bool input_inch_centimeter_switch_settingFieldSpecified;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool input_inch_centimeter_switch_settingSpecified {
            get {
                return this.input_inch_centimeter_switch_settingFieldSpecified;
            }
            set {
                this.input_inch_centimeter_switch_settingFieldSpecified = value;
            }
        }

        private INPUT_INCH_CENTIMETER_TYPE original_auto_detect_inch_centimeter_switch_settingField;

        public INPUT_INCH_CENTIMETER_TYPE original_auto_detect_inch_centimeter_switch_setting {
            get {
                return this.original_auto_detect_inch_centimeter_switch_settingField;
            }
            set {
                this.original_auto_detect_inch_centimeter_switch_settingField = value;
            }
        }

        private bool original_auto_detect_inch_centimeter_switch_settingFieldSpecified;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool original_auto_detect_inch_centimeter_switch_settingSpecified {
            get {
                return this.original_auto_detect_inch_centimeter_switch_settingFieldSpecified;
            }
            set {
                this.original_auto_detect_inch_centimeter_switch_settingFieldSpecified = value;
            }
        }
    }
}
