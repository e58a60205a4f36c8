#pragma warning disable 1591

namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings {
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/setting/device_setting")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class FINISHER_SETTING_CAPABILITY_ENTRY {
        
        private ON_OFF_TYPE_CAPABILITY_ENTRY itemField;
        
        private VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY itemField1;
        
        private STAPLE_JOB_FINISHER_JAM_RECOVERY_TYPE_CAPABILITY_ENTRY itemField2;
        
        public ON_OFF_TYPE_CAPABILITY_ENTRY manual_staple_setting {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
        
        public VARIABLE_TYPE_NUMERICAL_CAPABILITY_ENTRY manual_staple_auto_clear_timer {
            get {
                return this.itemField1;
            }
            set {
                this.itemField1 = value;
            }
        }
        
        public STAPLE_JOB_FINISHER_JAM_RECOVERY_TYPE_CAPABILITY_ENTRY staple_job_jam_recovery_setting {
            get {
                return this.itemField2;
            }
            set {
                this.itemField2 = value;
            }
        }
    }
}
#pragma warning restore 1591
