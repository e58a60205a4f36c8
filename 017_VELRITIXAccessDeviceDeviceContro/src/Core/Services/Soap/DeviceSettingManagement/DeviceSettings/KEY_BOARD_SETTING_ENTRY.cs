namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public class KEY_BOARD_SETTING_ENTRY
    {
        private FULL_KEY_BOARD_SETTING_TYPE full_key_boardField;

        public FULL_KEY_BOARD_SETTING_TYPE full_key_board {
            get {
                return this.full_key_boardField;
            }
            set {
                this.full_key_boardField = value;
            }
        }

        private bool full_key_boardFieldSpecified;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool full_key_boardSpecified {
            get {
                return this.full_key_boardFieldSpecified;
            }
            set {
                this.full_key_boardFieldSpecified = value;
            }
        }

        private USB_KEY_BOARD_MODE_TYPE usb_key_boardField;

        public USB_KEY_BOARD_MODE_TYPE usb_key_board {
            get {
                return this.usb_key_boardField;
            }
            set {
                this.usb_key_boardField = value;
            }
        }

        private bool usb_key_boardFieldSpecified;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool usb_key_boardSpecified {
            get {
                return this.usb_key_boardFieldSpecified;
            }
            set {
                this.usb_key_boardFieldSpecified = value;
            }
        }

        private KEY_BOARD_INPUT_TYPE key_board_input_typeField;

        public KEY_BOARD_INPUT_TYPE key_board_input_type {
            get {
                return this.key_board_input_typeField;
            }
            set {
                this.key_board_input_typeField = value;
            }
        }

        private bool key_board_input_typeFieldSpecified;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool key_board_input_typeSpecified {
            get {
                return this.key_board_input_typeFieldSpecified;
            }
            set {
                this.key_board_input_typeFieldSpecified = value;
            }
        }

        private DEFAULT_KEYBOARD_DISPLAY_TYPE default_keyboard_display_settingField;

        public DEFAULT_KEYBOARD_DISPLAY_TYPE default_keyboard_display_setting {
            get {
                return this.default_keyboard_display_settingField;
            }
            set {
                this.default_keyboard_display_settingField = value;
            }
        }

        private bool default_keyboard_display_settingFieldSpecified;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool default_keyboard_display_settingSpecified {
            get {
                return this.default_keyboard_display_settingFieldSpecified;
            }
            set {
                this.default_keyboard_display_settingFieldSpecified = value;
            }
        }
    }
}
