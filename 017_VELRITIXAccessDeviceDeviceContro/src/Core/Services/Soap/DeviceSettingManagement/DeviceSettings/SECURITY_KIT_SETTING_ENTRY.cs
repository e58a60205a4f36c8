namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public class SECURITY_KIT_SETTING_ENTRY
    {
        private string security_setting_passwordField;

        public string security_setting_password {
            get {
                return this.security_setting_passwordField;
            }
            set {
                this.security_setting_passwordField = value;
            }
        }

        private string data_for_generating_encryption_keyField;

        public string data_for_generating_encryption_key {
            get {
                return this.data_for_generating_encryption_keyField;
            }
            set {
                this.data_for_generating_encryption_keyField = value;
            }
        }

        private OVERWRITE_FREQUENCY_TYPE hdd_overwrite_frequencyField;

        public OVERWRITE_FREQUENCY_TYPE hdd_overwrite_frequency {
            get {
                return this.hdd_overwrite_frequencyField;
            }
            set {
                this.hdd_overwrite_frequencyField = value;
            }
        }

        private bool hdd_overwrite_frequencyFieldSpecified;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool hdd_overwrite_frequencySpecified {
            get {
                return this.hdd_overwrite_frequencyFieldSpecified;
            }
            set {
                this.hdd_overwrite_frequencyFieldSpecified = value;
            }
        }
    }
}
