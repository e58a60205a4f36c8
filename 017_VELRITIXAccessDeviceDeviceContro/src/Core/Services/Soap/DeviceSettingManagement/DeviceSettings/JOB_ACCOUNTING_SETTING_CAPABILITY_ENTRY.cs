#pragma warning disable 1591

namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class JOB_ACCOUNTING_SETTING_CAPABILITY_ENTRY {
        
        private JOB_ACCOUNTING_MODE_TYPE_CAPABILITY_ENTRY itemField;
        
        public JOB_ACCOUNTING_MODE_TYPE_CAPABILITY_ENTRY mode {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
    }
}
#pragma warning restore 1591
