namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public class SCAN_ORIGINAL_SETTING_ENTRY
    {
        private CUSTOM_MEDIA_SIZE_ENTRY[] scan_original_custom_sizeField;

        [System.Xml.Serialization.XmlElementAttribute("scan_original_custom_size")]
        public CUSTOM_MEDIA_SIZE_ENTRY[] scan_original_custom_size {
            get {
                return this.scan_original_custom_sizeField;
            }
            set {
                this.scan_original_custom_sizeField = value;
            }
        }

        private SCAN_ORIGINAL_AUTO_DETECT_SWITCH_ENTRY scan_original_size_auto_detect_switchField;

        public SCAN_ORIGINAL_AUTO_DETECT_SWITCH_ENTRY scan_original_size_auto_detect_switch {
            get {
                return this.scan_original_size_auto_detect_switchField;
            }
            set {
                this.scan_original_size_auto_detect_switchField = value;
            }
        }

        private ON_OFF_TYPE[] scan_original_custom_size_enableField;

        [System.Xml.Serialization.XmlElementAttribute("scan_original_custom_size_enable")]
        public ON_OFF_TYPE[] scan_original_custom_size_enable {
            get {
                return this.scan_original_custom_size_enableField;
            }
            set {
                this.scan_original_custom_size_enableField = value;
            }
        }

        private SCAN_ORIGINAL_UNDETECTED_ORIGINAL_SETTING_ENTRY scan_original_undetected_original_settingField;

        public SCAN_ORIGINAL_UNDETECTED_ORIGINAL_SETTING_ENTRY scan_original_undetected_original_setting {
            get {
                return this.scan_original_undetected_original_settingField;
            }
            set {
                this.scan_original_undetected_original_settingField = value;
            }
        }

        private ON_OFF_TYPE scan_original_dp_auto_detect_original_sizeField;

        public ON_OFF_TYPE scan_original_dp_auto_detect_original_size {
            get {
                return this.scan_original_dp_auto_detect_original_sizeField;
            }
            set {
                this.scan_original_dp_auto_detect_original_sizeField = value;
            }
        }

        private bool scan_original_dp_auto_detect_original_sizeFieldSpecified;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool scan_original_dp_auto_detect_original_sizeSpecified {
            get {
                return this.scan_original_dp_auto_detect_original_sizeFieldSpecified;
            }
            set {
                this.scan_original_dp_auto_detect_original_sizeFieldSpecified = value;
            }
        }

        private ON_OFF_TYPE scan_original_unknown_original_copy_actionField;

        public ON_OFF_TYPE scan_original_unknown_original_copy_action {
            get {
                return this.scan_original_unknown_original_copy_actionField;
            }
            set {
                this.scan_original_unknown_original_copy_actionField = value;
            }
        }

        private bool scan_original_unknown_original_copy_actionFieldSpecified;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool scan_original_unknown_original_copy_actionSpecified {
            get {
                return this.scan_original_unknown_original_copy_actionFieldSpecified;
            }
            set {
                this.scan_original_unknown_original_copy_actionFieldSpecified = value;
            }
        }

        private ON_OFF_TYPE scan_original_undetected_original_output_modeField;

        public ON_OFF_TYPE scan_original_undetected_original_output_mode {
            get {
                return this.scan_original_undetected_original_output_modeField;
            }
            set {
                this.scan_original_undetected_original_output_modeField = value;
            }
        }

        private bool scan_original_undetected_original_output_modeFieldSpecified;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool scan_original_undetected_original_output_modeSpecified {
            get {
                return this.scan_original_undetected_original_output_modeFieldSpecified;
            }
            set {
                this.scan_original_undetected_original_output_modeFieldSpecified = value;
            }
        }
    }
}
