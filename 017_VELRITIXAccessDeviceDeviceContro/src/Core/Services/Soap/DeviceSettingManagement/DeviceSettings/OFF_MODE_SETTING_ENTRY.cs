namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public class OFF_MODE_SETTING_ENTRY
    {
        private STATE_SHIFT_PERMISSION networkField;

        public STATE_SHIFT_PERMISSION network {
            get {
                return this.networkField;
            }
            set {
                this.networkField = value;
            }
        }

        private bool networkFieldSpecified;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool networkSpecified {
            get {
                return this.networkFieldSpecified;
            }
            set {
                this.networkFieldSpecified = value;
            }
        }

        private STATE_SHIFT_PERMISSION usb_cableField;

        public STATE_SHIFT_PERMISSION usb_cable {
            get {
                return this.usb_cableField;
            }
            set {
                this.usb_cableField = value;
            }
        }

        private bool usb_cableFieldSpecified;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool usb_cableSpecified {
            get {
                return this.usb_cableFieldSpecified;
            }
            set {
                this.usb_cableFieldSpecified = value;
            }
        }

        private STATE_SHIFT_PERMISSION usb_hostField;

        public STATE_SHIFT_PERMISSION usb_host {
            get {
                return this.usb_hostField;
            }
            set {
                this.usb_hostField = value;
            }
        }

        private bool usb_hostFieldSpecified;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool usb_hostSpecified {
            get {
                return this.usb_hostFieldSpecified;
            }
            set {
                this.usb_hostFieldSpecified = value;
            }
        }

        private STATE_SHIFT_PERMISSION ram_diskField;

        public STATE_SHIFT_PERMISSION ram_disk {
            get {
                return this.ram_diskField;
            }
            set {
                this.ram_diskField = value;
            }
        }

        private bool ram_diskFieldSpecified;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ram_diskSpecified {
            get {
                return this.ram_diskFieldSpecified;
            }
            set {
                this.ram_diskFieldSpecified = value;
            }
        }

        private STATE_SHIFT_PERMISSION option_nicField;

        public STATE_SHIFT_PERMISSION option_nic {
            get {
                return this.option_nicField;
            }
            set {
                this.option_nicField = value;
            }
        }

        private bool option_nicFieldSpecified;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool option_nicSpecified {
            get {
                return this.option_nicFieldSpecified;
            }
            set {
                this.option_nicFieldSpecified = value;
            }
        }

        private STATE_SHIFT_PERMISSION parallelField;

        public STATE_SHIFT_PERMISSION parallel {
            get {
                return this.parallelField;
            }
            set {
                this.parallelField = value;
            }
        }

        private bool parallelFieldSpecified;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool parallelSpecified {
            get {
                return this.parallelFieldSpecified;
            }
            set {
                this.parallelFieldSpecified = value;
            }
        }

        private STATE_SHIFT_PERMISSION faxField;

        public STATE_SHIFT_PERMISSION fax {
            get {
                return this.faxField;
            }
            set {
                this.faxField = value;
            }
        }

        private bool faxFieldSpecified;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool faxSpecified {
            get {
                return this.faxFieldSpecified;
            }
            set {
                this.faxFieldSpecified = value;
            }
        }

        private STATE_SHIFT_PERMISSION urdsField;

        public STATE_SHIFT_PERMISSION urds {
            get {
                return this.urdsField;
            }
            set {
                this.urdsField = value;
            }
        }

        private bool urdsFieldSpecified;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool urdsSpecified {
            get {
                return this.urdsFieldSpecified;
            }
            set {
                this.urdsFieldSpecified = value;
            }
        }

        private STATE_SHIFT_PERMISSION hypas_applicationField;

        public STATE_SHIFT_PERMISSION hypas_application {
            get {
                return this.hypas_applicationField;
            }
            set {
                this.hypas_applicationField = value;
            }
        }

        private bool hypas_applicationFieldSpecified;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hypas_applicationSpecified {
            get {
                return this.hypas_applicationFieldSpecified;
            }
            set {
                this.hypas_applicationFieldSpecified = value;
            }
        }
    }
}
