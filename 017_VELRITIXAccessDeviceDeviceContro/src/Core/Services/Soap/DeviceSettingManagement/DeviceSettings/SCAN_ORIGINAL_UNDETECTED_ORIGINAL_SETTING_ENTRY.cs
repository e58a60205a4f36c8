namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public class SCAN_ORIGINAL_UNDETECTED_ORIGINAL_SETTING_ENTRY
    {
        private ON_OFF_TYPE size_confirmationField;

        public ON_OFF_TYPE size_confirmation {
            get {
                return this.size_confirmationField;
            }
            set {
                this.size_confirmationField = value;
            }
        }

        private bool size_confirmationFieldSpecified;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool size_confirmationSpecified {
            get {
                return this.size_confirmationFieldSpecified;
            }
            set {
                this.size_confirmationFieldSpecified = value;
            }
        }

        private ORIGINAL_SIZE_TYPE sizeField;

        public ORIGINAL_SIZE_TYPE size {
            get {
                return this.sizeField;
            }
            set {
                this.sizeField = value;
            }
        }

        private bool sizeFieldSpecified;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool sizeSpecified {
            get {
                return this.sizeFieldSpecified;
            }
            set {
                this.sizeFieldSpecified = value;
            }
        }
    }
}
