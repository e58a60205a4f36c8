namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    public class AUTO_SCALE_PRIORITY_SETTING_ENTRY
    {
        private ON_OFF_TYPE auto_scale_priorityField;

        public ON_OFF_TYPE auto_scale_priority {
            get {
                return this.auto_scale_priorityField;
            }
            set {
                this.auto_scale_priorityField = value;
            }
        }

        private bool auto_scale_priorityFieldSpecified;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool auto_scale_prioritySpecified {
            get {
                return this.auto_scale_priorityFieldSpecified;
            }
            set {
                this.auto_scale_priorityFieldSpecified = value;
            }
        }
    }
}
