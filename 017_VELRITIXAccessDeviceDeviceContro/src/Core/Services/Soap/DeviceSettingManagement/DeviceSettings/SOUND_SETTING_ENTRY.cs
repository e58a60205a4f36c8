namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public class SOUND_SETTING_ENTRY
    {
        private int volumeField;

        public int volume {
            get {
                return this.volumeField;
            }
            set {
                this.volumeField = value;
            }
        }

        private bool volumeFieldSpecified;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool volumeSpecified {
            get {
                return this.volumeFieldSpecified;
            }
            set {
                this.volumeFieldSpecified = value;
            }
        }

        private ON_OFF_TYPE key_confirmationField;

        public ON_OFF_TYPE key_confirmation {
            get {
                return this.key_confirmationField;
            }
            set {
                this.key_confirmationField = value;
            }
        }

        private bool key_confirmationFieldSpecified;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool key_confirmationSpecified {
            get {
                return this.key_confirmationFieldSpecified;
            }
            set {
                this.key_confirmationFieldSpecified = value;
            }
        }

        private JOB_FINISH_SOUND_TYPE job_finishField;

        public JOB_FINISH_SOUND_TYPE job_finish {
            get {
                return this.job_finishField;
            }
            set {
                this.job_finishField = value;
            }
        }

        private bool job_finishFieldSpecified;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool job_finishSpecified {
            get {
                return this.job_finishFieldSpecified;
            }
            set {
                this.job_finishFieldSpecified = value;
            }
        }

        private ON_OFF_TYPE readyField;

        public ON_OFF_TYPE ready {
            get {
                return this.readyField;
            }
            set {
                this.readyField = value;
            }
        }

        private bool readyFieldSpecified;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool readySpecified {
            get {
                return this.readyFieldSpecified;
            }
            set {
                this.readyFieldSpecified = value;
            }
        }

        private ON_OFF_TYPE warningField;

        public ON_OFF_TYPE warning {
            get {
                return this.warningField;
            }
            set {
                this.warningField = value;
            }
        }

        private bool warningFieldSpecified;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool warningSpecified {
            get {
                return this.warningFieldSpecified;
            }
            set {
                this.warningFieldSpecified = value;
            }
        }

        private ON_OFF_TYPE usb_key_board_key_confirmationField;

        public ON_OFF_TYPE usb_key_board_key_confirmation {
            get {
                return this.usb_key_board_key_confirmationField;
            }
            set {
                this.usb_key_board_key_confirmationField = value;
            }
        }

        private bool usb_key_board_key_confirmationFieldSpecified;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool usb_key_board_key_confirmationSpecified {
            get {
                return this.usb_key_board_key_confirmationFieldSpecified;
            }
            set {
                this.usb_key_board_key_confirmationFieldSpecified = value;
            }
        }

        private SOUND_TYPE sound_typeField;

        public SOUND_TYPE sound_type {
            get {
                return this.sound_typeField;
            }
            set {
                this.sound_typeField = value;
            }
        }

        private bool sound_typeFieldSpecified;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool sound_typeSpecified {
            get {
                return this.sound_typeFieldSpecified;
            }
            set {
                this.sound_typeFieldSpecified = value;
            }
        }

        private KEY_CONFIRMATION_SOUND_TYPE key_confirmation_userField;

        [System.Xml.Serialization.XmlElementAttribute()]
        public KEY_CONFIRMATION_SOUND_TYPE key_confirmation_user {
            get {
                return this.key_confirmation_userField;
            }
            set {
                this.key_confirmation_userField = value;
            }
        }

        private bool key_confirmation_userFieldSpecified;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool key_confirmation_userSpecified {
            get {
                return this.key_confirmation_userFieldSpecified;
            }
            set {
                this.key_confirmation_userFieldSpecified = value;
            }
        }
    }
}
